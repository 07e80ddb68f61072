/*
 * Builds the same paged level-select menu of four ten-button grids, 90 units apart, reading
 * progress from GameManager.levelStars2 and loading scenes named Nlevel plus the level number.
 * Swipes and arrow touches tween its own GameObject by 90 units per page. The ready flag ignores
 * input until wait re-enables it one second later, after setting the arrows' visibility from page
 * and pagecount. Any other touched object is treated as a level button.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuCreator1 : MonoBehaviour {
	public  bool ready = true;
	public  int page = 0;
	public  int  pagecount = 1;
	public  GameObject bt_droite;
	public  GameObject bt_gauche;
	public void Start () {
		// Offsets 0, 10, 20 and 30 number the grids' buttons 1-10, 11-20, 21-30 and 31-40.
		createGridMenu(14,15,5,10,-30,21,0);
		createGridMenu(14,15,5,10,60,21,10);
		createGridMenu(14,15,5,10,150,21,20);
		createGridMenu(14,15,5,10,240,21,30);
		//récupère les boutons droite et gauche
		bt_gauche = GameObject.Find("Camera/gauche");
		bt_droite = GameObject.Find("Camera/droite");

		StartCoroutine(	wait());

	}
	
	// Update is called once per frame
	public  void Update () {

	
	}
	public void createGridMenu(float largeurBT, float hauteurBT, float nbCol, float nbBt, float bx , float by, float levelOffset){

		int nbcol =(int)nbCol;
		//instancie les boutons et les renomme avec la valeur courante
		for (uint i =0; i< nbBt; i++) {
			//place tous les boutons dans la grille voulue
			float x = bx +  largeurBT * (i % nbcol);
			// Row comes from integer division: with five columns, i = 3 gives column 3, row 0, so
			// x = bx + 42 and y = by.
			float y = by - hauteurBT *  Mathf.RoundToInt(i / nbcol);
			GameObject bt = (GameObject)Instantiate(Resources.Load("BtContainer"), new Vector3(x,y,0), Quaternion.identity);

			float  levelNumber = i+1+levelOffset;
			string name = levelNumber.ToString();
			// The name is set first because the child lookups below search by the path
			// name/Locked, name/Stars and name/BtBase.
			bt.name =name;
			EasyFontTextMesh[] text  = bt.gameObject.GetComponentsInChildren<EasyFontTextMesh>();
			EasyFontTextMesh text_level =null;
			foreach(EasyFontTextMesh mesh in text) if (mesh.gameObject.name.Contains("A_LevelText")) text_level= mesh;
			//On affiche ou non le coffre fermé
			var coffre =  GameObject.Find(name+"/Locked");
			//On affiche ou non les stars des niveaux faits
			var stars =   GameObject.Find(name+"/Stars");
			// Level n reads index n - 1, so level 1 uses levelStars2[0]; a count above zero counts
			// as unlocked.
			if(GameManager.levelStars2[(int)(levelNumber-1)] >0){
				coffre.gameObject.SetActive(false);
				text_level.gameObject.SetActive(true);
			}else{
				stars.gameObject.SetActive(false);
				text_level.gameObject.SetActive(false);
			}
			GameObject level =  GameObject.Find(name+"/BtBase");
			// The base is renamed to the level number so a touch on it yields a name that
			// int.Parse can read.
			level.name = name;
			text_level.Text = levelNumber.ToString();
		}
	}


	public void On_SwipeEnd (Gesture gesture){
		if(ready==true){
			Debug.Log(""+gesture.swipe);
			if(gesture.swipe.ToString()=="Left"){ 
				if(page != pagecount){
					iTween.MoveTo(gameObject, iTween.Hash("x",gameObject.transform.position.x+90,"y",10,"z",0,"delay",0,"time",1,"looptype","none","easetype","EaseInOutBack"));
					page++;
					ready=false;
				StartCoroutine(	wait());
				}
			}else if(gesture.swipe.ToString()=="Right"){
				if(page != 0){
					iTween.MoveTo(gameObject, iTween.Hash("x",gameObject.transform.position.x-90,"y",10,"z",0,"delay",0,"time",1,"looptype","none","easetype","EaseInOutBack"));
					page--;
					ready=false;
					StartCoroutine(	wait());
				}
			}

		}
		
	}

	public void On_TouchStart(Gesture gesture){
		if(gesture.pickObject !=null && ready ==true){
			if(gesture.pickObject.name =="droite"){
				iTween.MoveTo(gameObject, iTween.Hash("x",gameObject.transform.position.x+90,"y",10,"z",0,"delay",0,"time",1,"looptype","none","easetype","EaseInOutBack"));
				page++;
				ready=false;
				StartCoroutine(	wait());
			}else if(gesture.pickObject.name =="gauche"){
				iTween.MoveTo(gameObject, iTween.Hash("x",gameObject.transform.position.x-90,"y",10,"z",0,"delay",0,"time",1,"looptype","none","easetype","EaseInOutBack"));
				page--;
				ready=false;
				StartCoroutine(	wait());
			}else{
				// The menu is pushed far off screen and both arrows destroyed; GameManager.inlevel
				// keeps the chosen level before the scene loads.
				Vector3 position = gameObject.transform.position;
				position.x = -5000;
				gameObject.transform.position = position;
				Destroy(bt_droite);
				Destroy(bt_gauche);
				GameManager.inlevel = int.Parse(gesture.pickObject.name);
				Application.LoadLevel("Nlevel"+gesture.pickObject.name);
			}
		}
	}
	IEnumerator wait (){
		//set le grand boutton gauche/droite visible ou non
		if(page == 0) bt_gauche.SetActive(false);
		else bt_gauche.SetActive(true);
		if(page == pagecount) bt_droite.SetActive(false);
		else bt_droite.SetActive(true);
		
		yield return new WaitForSeconds(1);
		
		ready =true;
	}

}

/*
 * Builds a 4×4 block puzzle from text resources, places pooled blocks on the board, and stores in
 * Globals which colours form a single connected group. Init must run first: it fills the pool, the
 * map and the record arrays. TekenBlokjes reads the puzzle number and level from PlayMaker
 * globals, then calls OntleedPuzzel and FindNeighbours in that order. The teller field is shared:
 * OntleedPuzzel and GetGetal use it as the parse cursor, and TekenBlokjes then reuses it as the
 * count of active blocks. PuzzelOpgelost stores the best move count for each puzzle and level
 * through PlayerPrefsX.
 */
using UnityEngine;
using System.Collections.Generic;
using HutongGames.PlayMaker;

public class Tutorial : MonoBehaviour {
	public GameObject blokje;
	public GameObject blokje1,blokje2,blokje3,blokje4,blokje5;
	public Material mat1,mat2,mat3,mat4,mat5;
	GameObject clone;
	public GameObject plaat;
	public GameObject bordje;
	public GameObject ster1,ster2,ster3;
	int aantalmoves, minimummoves, teller;
	bool opgelost;
	Vector3 pos;
	Ray ray;
	RaycastHit hit;
	string puzzelstring;
	int index;
	int level;
	int puzzelnummer;
	/// <summary>
	/// One best move count per puzzle, 75 entries for each difficulty, defaulting to 9999 when
	/// nothing is saved.
	/// </summary>
	int[] records_easy, records_medium, records_hard;
	/// <summary>
	/// Pool of 16 blocks that Init creates once; TekenBlokjes reuses them for each puzzle.
	/// </summary>
	private List<GameObject> blokjeslijst = new List<GameObject>();
	private int mapbreedte = 4;
	/// <summary>
	/// Indexed [x, z]; 0 means an empty cell, 1 to 5 a block colour.
	/// </summary>
	private int[,] levelmap;

	void Start () {

	}
	void Update(){

	}


	void Init(){
		records_easy = PlayerPrefsX.GetIntArray("records_easy", 9999, 75);
		records_medium = PlayerPrefsX.GetIntArray("records_medium", 9999, 75);
		records_hard = PlayerPrefsX.GetIntArray("records_hard", 9999, 75);
		levelmap = new int[mapbreedte, mapbreedte];
		Quaternion Rot = Quaternion.Euler(new Vector3(0f,180f,0f));
		for (int i=0;i<mapbreedte*mapbreedte;i++){
		// One clone per cell, so the pool can always cover a full board.
		clone = Instantiate(blokje, new Vector3 (0f, 0f, 0f), Rot) as GameObject;
		clone.SetActive(false);
		blokjeslijst.Add(clone);
		}
	}
	void TekenBlokjes()	{
		Debug.Log(1223456);
		// Undo the grouping made by the previous FindNeighbours, so that each block starts as its
		// own root.
		foreach (GameObject a in blokjeslijst){
		a.transform.parent =null;
			}
		foreach (GameObject a in blokjeslijst){
			a.SetActive(false);
		}

		puzzelnummer = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("puzzelnummer").Value;
		level = HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("level").Value;
		// Clear the map because OntleedPuzzel writes only the cells it lists.
		for (int z = 0; z<mapbreedte;z++){
			for (int x=0; x<mapbreedte;x++){
				levelmap[x,z]=0;
			}
		}
		OntleedPuzzel();
		aantalmoves=0;
		teller =0;
		for (int z = 0; z<mapbreedte;z++){
			for (int x=0; x<mapbreedte;x++){
				int blokcode=levelmap[x,z];
				if (blokcode!=0){
					float hoogte = 1.95f;
					// Centres the board on the origin: cell (0,0) goes to (-1.5, 1.95, 1.5) and
					// cell (3,3) to (1.5, 1.95, -1.5).
					Vector3 blokpos=new Vector3(x-1.5f,hoogte,z*-1+1.5f);
					GameObject blokkie=blokjeslijst[teller];
					blokkie.transform.position=blokpos;
					if (blokcode==1){blokkie.GetComponent<Renderer>().material = mat1;}
					if (blokcode==2){blokkie.GetComponent<Renderer>().material = mat2;}
					if (blokcode==3){blokkie.GetComponent<Renderer>().material = mat3;}
					if (blokcode==4){blokkie.GetComponent<Renderer>().material = mat4;}
					if (blokcode==5){blokkie.GetComponent<Renderer>().material = mat5;}
					// The name carries the colour, because FindNeighbours compares blocks by name.
					if (blokcode==1){blokkie.gameObject.name = "blokje1";}
					if (blokcode==2){blokkie.gameObject.name = "blokje2";}
					if (blokcode==3){blokkie.gameObject.name = "blokje3";}
					if (blokcode==4){blokkie.gameObject.name = "blokje4";}
					if (blokcode==5){blokkie.gameObject.name = "blokje5";}
					blokkie.SetActive(true);
					teller++;
				}
			}
		}
		FindNeighbours();



	}
	/// <summary>
	/// Merges same-coloured neighbours into one hierarchy, then sets Globals.opl[c-1] when every
	/// block of colour c hangs under one root.
	/// </summary>
	void FindNeighbours () {

		// Cells are 1 unit apart, so a ray of length 1 reaches only the adjacent cell.
		float afstand = 1f;
		for (int i = 0; i<teller; i++){
			GameObject blokje = blokjeslijst[i];

			//rechterzijde
			if (Physics.Raycast(blokje.transform.position, new Vector3(1f,0f,0f), out hit, afstand) && blokje.gameObject.name == hit.collider.gameObject.name){
				// Parents the neighbour's root under this block's root, so chains of matching
				// blocks end up in one tree.
				hit.transform.root.parent = blokje.transform.root;
			}
			//linkerzijde
			if (Physics.Raycast(blokje.transform.position, new Vector3(-1f,0f,0f), out hit, afstand)&& blokje.gameObject.name == hit.collider.gameObject.name){
				hit.transform.root.parent = blokje.transform.root;
			}
			//achterzijde
			if (Physics.Raycast(blokje.transform.position, new Vector3(0f,0f,1f), out hit, afstand)&& blokje.gameObject.name == hit.collider.gameObject.name){
				hit.transform.root.parent = blokje.transform.root;
			}
			//voorzijde
			if (Physics.Raycast(blokje.transform.position, new Vector3(0f,0f,-1f), out hit, afstand)&& blokje.gameObject.name == hit.collider.gameObject.name){
				hit.transform.root.parent = blokje.transform.root;
			}
		}
		Globals.aantal1=0;
		Globals.aantal2=0;
		Globals.aantal3=0;
		Globals.aantal4=0;
		Globals.aantal5=0;
		for (int i = 0; i<teller; i++){
			GameObject blokje = blokjeslijst[i];
			if (blokje.gameObject.name=="blokje1"){Globals.aantal1++;}
			if (blokje.gameObject.name=="blokje2"){Globals.aantal2++;}
			if (blokje.gameObject.name=="blokje3"){Globals.aantal3++;}
			if (blokje.gameObject.name=="blokje4"){Globals.aantal4++;}
			if (blokje.gameObject.name=="blokje5"){Globals.aantal5++;}
		}
		Globals.aantalsoorten=0;
		if (Globals.aantal1>0){Globals.aantalsoorten++;}
		if (Globals.aantal2>0){Globals.aantalsoorten++;}
		if (Globals.aantal3>0){Globals.aantalsoorten++;}
		if (Globals.aantal4>0){Globals.aantalsoorten++;}
		if (Globals.aantal5>0){Globals.aantalsoorten++;}
		Globals.opl[0]=false;
		Globals.opl[1]=false;
		Globals.opl[2]=false;
		Globals.opl[3]=false;
		Globals.opl[4]=false;
		for (int i = 0; i<teller;i++){
			GameObject blokje = blokjeslijst[i];
			// The array includes the root itself. Example: three blokje2 in a row give one root
			// with two descendants, Length 3, which equals aantal2 = 3, so opl[1] becomes true.
			Transform[] childs= blokje.transform.root.gameObject.GetComponentsInChildren<Transform>();
			if (blokje.gameObject.name=="blokje1" && childs.Length==Globals.aantal1){Globals.opl[0]=true;}
			if (blokje.gameObject.name=="blokje2" && childs.Length==Globals.aantal2){Globals.opl[1]=true;}
			if (blokje.gameObject.name=="blokje3" && childs.Length==Globals.aantal3){Globals.opl[2]=true;}
			if (blokje.gameObject.name=="blokje4" && childs.Length==Globals.aantal4){Globals.opl[3]=true;}
			if (blokje.gameObject.name=="blokje5" && childs.Length==Globals.aantal5){Globals.opl[4]=true;}
		}
	}
	void PuzzelOpgelost(){
		// This local hides the field; the count comes from the PlayMaker global.
		int aantalmoves =HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("aantalmoves").Value;
		int vorigrecord =0;
		bool newrecord = false;

		if (level ==0){vorigrecord = records_easy[puzzelnummer];
			// Only a strictly lower count replaces the record, so a tie is not a new record.
			if (aantalmoves < vorigrecord){
				newrecord =true;
				records_easy[puzzelnummer]=aantalmoves;
			}
		}
		if (level ==1){vorigrecord = records_medium[puzzelnummer];
			if (aantalmoves < vorigrecord){
				newrecord =true;
				records_medium[puzzelnummer]=aantalmoves;
			}
		}
		if (level ==2){vorigrecord = records_hard[puzzelnummer];
			if (aantalmoves < vorigrecord){
				newrecord =true;
				records_hard[puzzelnummer]=aantalmoves;
			}
		}
		PlayerPrefsX.SetIntArray("records_easy", records_easy);
		PlayerPrefsX.SetIntArray("records_medium", records_medium);
		PlayerPrefsX.SetIntArray("records_hard", records_hard);
		// Publishes the old record, which is 9999 on a first solve, or 0 when level is not 0, 1 or
		// 2.
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt("record").Value = vorigrecord;

		PlayMakerFSM fsm = (PlayMakerFSM)gameObject.GetComponent(typeof(PlayMakerFSM));
		fsm.FsmVariables.GetFsmBool("newrecord").Value = newrecord;

	}

	private void OntleedPuzzel(){
		puzzelstring = (Resources.Load("tutorial puzzles") as TextAsset).text;
		string levelstring = (Resources.Load("difficulty") as TextAsset).text;

		teller=0;
		int t = 0;
		int p = 0;
		// Counts difficulty entries equal to level+1 until it reaches the puzzelnummer-th match
		// (counting from zero); p counts the entries read.
		while (t!= puzzelnummer+1){
			if (GetGetal(levelstring)==level+1){
				t++;
			}
			p++;
		}
		p=1;
		teller=0;
		int code = 0;
		if (p==1){
			// Skips the leading puzzle code of the first record.
			GetGetal(puzzelstring);
		}
		else{
			do{
				if (puzzelstring[teller]=='\r'){
					code=GetGetal(puzzelstring);
				}
				teller++;
			}while(code!=p);}
		Debug.Log(code);
		// Reads triples x, y, colour. Example: "1 2 0 65536" sets levelmap[2,0] = 3. The loop
		// continues while the next code still equals p.
		do {
			int x=GetGetal(puzzelstring);
			int y=GetGetal(puzzelstring);
			int k=GetGetal(puzzelstring);
			if (k==16776961){k=1;}
			if (k==352256){k=2;}
			if (k==65536){k=3;}
			if (k==16733696){k=4;}
			levelmap[x,y]=k;
			code = GetGetal(puzzelstring);
		}while (code==p);
	}
	/// <summary>
	/// Skips non-digits from teller, then collects digits and leaves teller on the first character
	/// after the number. Example: "  12," from 0 returns 12 with teller at 4. A digit must follow
	/// somewhere, and the number must not end the string.
	/// </summary>
	private int GetGetal(string str){
		char current;
		string getal = string.Empty;
		do {
			current =str[teller];
			teller++;
		} while (current < '0' || current > '9');
		teller--;
		
		do {
			getal = getal + current;
			teller++;
			current = str[teller];
		}
		while ('0' <= current && current <= '9');
		return int.Parse(getal);
	}

	/// <summary>
	/// Moves index past aantal occurrences of the character with code asciicode.
	/// </summary>
	private  void ZetIndex(int aantal, int asciicode){
		char current = puzzelstring[0];
		for (int i =0; i<aantal;i++){
			do{
				current = puzzelstring[index];
				index++;
			}while(current!=asciicode);
		}

	}

}

/*
 * Builds a 4x4 grid of puzzle tiles and a row of page dots, then shows the 16-puzzle page that
 * holds the saved position for the current difficulty. Start reads the global "level" FSM int and
 * loads three 75-entry record arrays. It rounds the saved pointer down to a page start, publishes
 * it as "beginnummertegeltje", and hands it to UpdateTegeltjes. UpdateTegeltjes moves the page
 * marker, toggles the arrows, and numbers and colours the tiles from that start.
 */
using UnityEngine;
using System.Collections.Generic;
using HutongGames.PlayMaker;

public class CohesionSelectPuzzleManager : MonoBehaviour 
{
	public GameObject tegeltje;
	public GameObject vinger2;
	public GameObject bolletje0;
	public GameObject bolletje1;
	public GameObject pijlrechts;
	public GameObject pijllinks;
	public Material icoon0;
	public Material icoon3;
	int aantaltegeltjes=0;
	GameObject clone;	
	int level;
	Vector3 linkerhoek = new Vector3();
	int[] records_easy;
	int[] records_medium;
	int[] records_hard;

	List<GameObject>tegeltjeslijst = new List<GameObject>();

	void Start () 
	{		
		level = FsmVariables.GlobalVariables.GetFsmInt("level").Value;
		for(int q=0;q<4;q++)
		{
		for(int j=0;j<4;j++)
		{
			// Columns sit at x -1.8, -0.6, 0.6, 1.8 and rows run z 2.5 down to -1.1, so tiles are
			// created row by row.
			linkerhoek.x = -1.8f+j*1.2f;
			linkerhoek.y = 3;
			linkerhoek.z = 2.5f-q*1.2f;		

				clone = Instantiate(tegeltje, linkerhoek, tegeltje.transform.rotation)as GameObject;
				clone.name = aantaltegeltjes.ToString();
				tegeltjeslijst.Add(clone);
				aantaltegeltjes++;
			}
		}
		// A stored 9999 means the puzzle has no record yet; the checks in UpdateTegeltjes rely on
		// it.
		records_easy = PlayerPrefsX.GetIntArray("records_easy",9999,75);
		records_medium = PlayerPrefsX.GetIntArray("records_medium",9999,75);
		records_hard = PlayerPrefsX.GetIntArray("records_hard",9999,75);
		
		Debug.Log("record "+records_easy[1]);
		
		int t = PlayerPrefs.GetInt ("puzzelnummer", 0);

		// For a level outside 0–2, "puzzelnummer" is kept.
		if(level==0){t = PlayerPrefs.GetInt("pointereasy");}
		if(level==1){t = PlayerPrefs.GetInt("pointermedium");}
		if(level==2){t = PlayerPrefs.GetInt("pointerhard");}	
		
		// Integer division rounds down to the first puzzle of its page, e.g. 37 becomes 32.
		t = (t/16)*16;
		
		FsmVariables.GlobalVariables.GetFsmInt("beginnummertegeltje").Value= t;
		

		// Five dots cover pages 0–4 of 75 puzzles; the last page holds 64–74.
		for(int i=0;i<5;i++)
		{
			linkerhoek.x = -0.8f+i*0.4f;
			linkerhoek.y = 3;
			linkerhoek.z = -2.3f;		
			clone = Instantiate(bolletje0, linkerhoek, bolletje0.transform.rotation)as GameObject;	
		}
		// The page marker is placed one unit above the dot row.
		linkerhoek.y = linkerhoek.y+1;
		int pagina = t/16;
		linkerhoek.x = -0.8f+pagina*0.4f;

		bolletje1 = Instantiate(bolletje1,linkerhoek,bolletje1.transform.rotation) as GameObject;	

		UpdateTegeltjes(t);
	
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	void UpdateTegeltjes (int t)
	{
		int pagina = t/16;
		linkerhoek.x = -0.8f+pagina*0.4f;
		
		bolletje1.transform.position = linkerhoek;		

		if(pagina==0)
		{
			pijllinks.SetActive(false);
		}
		if(pagina>=1)
		{
			pijllinks.SetActive(true);
		}

		if(pagina==4)
		{
			pijlrechts.SetActive(false);
		}
		if(pagina<=3)
		{
			pijlrechts.SetActive(true);
		}

		tk2dTextMesh tk2dtext;

		foreach(GameObject d in tegeltjeslijst)
		{
			// On page 4, t runs 64 to 79, so the last five tiles are hidden.
			if(t<75)
			{
				d.SetActive(true);

				if(level==0)
				{
					if(records_easy[t]<9999)
					{
						d.GetComponent<Renderer>().material = icoon3;

					}
					else
					d.GetComponent<Renderer>().material = icoon0;
				}

				if(level==1)
				{
					if(records_medium[t]<9999)
					{
						d.GetComponent<Renderer>().material = icoon3;
					
					}
					else
					d.GetComponent<Renderer>().material = icoon0;
				}

				if(level==2)
				{
					if(records_hard[t]<9999)
					{
						d.GetComponent<Renderer>().material = icoon3;

					}
					else
					d.GetComponent<Renderer>().material = icoon0;
				}

				
			}
			else
			{
				d.SetActive(false);
			}
			// Hidden tiles are still renamed and relabelled; the label shows t+1.
			d.name = t.ToString();			
			tk2dtext = d.transform.Find("Label").GetComponent<tk2dTextMesh>(); 					
			tk2dtext.text = (t+1).ToString();tk2dtext.Commit();
			t++;		
		}
	}
}

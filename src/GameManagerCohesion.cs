/*
 * Builds a 4x4 board of coloured blocks from text resources, links touching blocks of the same
 * kind into shared hierarchies, and keeps per-puzzle best move counts. Init loads the three record
 * arrays and pools 16 inactive clones, and TekenBlokjes depends on both. TekenBlokjes reads the
 * puzzle number and level from PlayMaker globals and calls OntleedPuzzel, which fills levelmap by
 * scanning text through GetGetal with the shared cursor teller. It then places pooled blocks and
 * calls FindNeighbours, which groups them and sets the counts and opl flags in Globals.
 * PuzzelOpgelost swaps materials, shakes the blocks and stores a lower move count as the new
 * record.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using HutongGames.PlayMaker;


public class GameManagerCohesion : MonoBehaviour {


    public tk2dSprite monster;

    public GameObject blokje;
    public GameObject blokje1;
    public GameObject blokje2;
    public GameObject blokje3;
    public GameObject blokje4;
    public GameObject blokje5;
    public Material mat1;
    public Material mat2;
    public Material mat3;
    public Material mat4;
    public Material mat5;
    public Material blauw2;
    public Material rood2;
    public Material geel2;
    public Material paars2;
    public Material groen2;
    GameObject clone;
    public GameObject plaat;
    public GameObject bordje;
    public GameObject ster1;
    public GameObject ster2;
    public GameObject ster3;
    int aantalmoves;
    int minimummoves;
    /// <summary>
    /// Pool of clones created by Init; after TekenBlokjes, slots 0 to teller-1 hold the active
    /// blocks of the current puzzle in row order.
    /// </summary>
    List<GameObject> blokjeslijst = new List<GameObject>();
    /// <summary>
    /// Has two roles: the character cursor for GetGetal while OntleedPuzzel runs, and afterwards
    /// the number of placed blocks that FindNeighbours loops over.
    /// </summary>
    int teller;

    bool opgelost;
    Vector3 pos;
    Ray ray;
    RaycastHit hit;
    string puzzelstring;
    /// <summary>
    /// Cursor advanced only by ZetIndex.
    /// </summary>
    int index;
    /// <summary>
    /// Board width; 4 by 4 gives 16 cells, which matches the 16 clones pooled in Init.
    /// </summary>
    int mapbreedte = 4;
    int level;
    int puzzelnummer;
    /// <summary>
    /// Best move count per puzzle for each difficulty, indexed by puzzelnummer.
    /// </summary>
    int[] records_easy;
    int[] records_medium;
    int[] records_hard;

    /// <summary>
    /// Indexed [x, y]; 0 marks an empty cell and 1 to 5 a block kind.
    /// </summary>
    int[,] levelmap;


    void Start()
    {
        StartCoroutine(WaitAndPrint(2f));
		StartCoroutine(Schud());

    }

    IEnumerator WaitAndPrint(float waitTime)
    {

        yield return new WaitForSeconds(waitTime);
    }


    IEnumerator Schud()
    {


        yield return new WaitForSeconds(1f);
    }


    void Update()
    {

    }

    void Init()
    {

        // Missing keys give 75 entries of 9999, so a first completion in fewer moves becomes the
        // record.
        records_easy = PlayerPrefsX.GetIntArray("records_easy", 9999, 75);
        records_medium = PlayerPrefsX.GetIntArray("records_medium", 9999, 75);
        records_hard = PlayerPrefsX.GetIntArray("records_hard", 9999, 75);
        levelmap = new int[mapbreedte, mapbreedte];


        Quaternion rotatie = Quaternion.Euler(0, 180, 0);

        // One clone per cell, so even a full board has enough blocks.
        for (int i = 0; i < 16; i++)
        {

            clone = (GameObject)Instantiate(blokje, new Vector3(0, 0, 0), rotatie);
            clone.SetActive(false);
            blokjeslijst.Add(clone);

        }

    }

    void TekenBlokjes()
    {

        Debug.Log(1223456);

        // Detaching every block undoes the grouping from the previous puzzle, so FindNeighbours
        // starts from separate objects.
        foreach (GameObject temp in blokjeslijst)
        {
            temp.transform.parent = null;

        }

        foreach (GameObject temp in blokjeslijst) temp.SetActive(false);

        puzzelnummer = FsmVariables.GlobalVariables.GetFsmInt("puzzelnummer").Value;
        level = FsmVariables.GlobalVariables.GetFsmInt("level").Value;

        // The puzzle number is stored under a key per difficulty; levels other than 0 to 2 store
        // nothing.
        if (level == 0) PlayerPrefs.SetInt("pointereasy", puzzelnummer);
        if (level == 1) PlayerPrefs.SetInt("pointermedium", puzzelnummer);
        if (level == 2) PlayerPrefs.SetInt("pointerhard", puzzelnummer);


        // OntleedPuzzel writes only the cells it reads, so the rest must be cleared first.
        for (int j = 0; j < mapbreedte; j++)
        {
            for (int i = 0; i < mapbreedte; i++) levelmap[i, j] = 0;
        }


        OntleedPuzzel();


        aantalmoves = 0;
        // Reset because OntleedPuzzel left teller at a text position; from here it counts placed
        // blocks.
        teller = 0;

        for (int j = 0; j < mapbreedte; j++)
        {
            for (int i = 0; i < mapbreedte; i++)
            {
                int getal = levelmap[i, j];
                if (getal != 0)
                {
                    float hoogte = 1.95f;
                    // Centres the board on the origin with one unit per cell: i=0, j=0 gives
                    // (-1.5, 1.95, 1.5) and i=3, j=3 gives (1.5, 1.95, -1.5).
                    Vector3 blokpos = new Vector3(i - 1.5f, hoogte, j * (-1) + 1.5f);
                    GameObject tempgameobject2 = blokjeslijst[teller];
                    tempgameobject2.transform.position = blokpos;

                    // A value outside 1 to 5 leaves this pooled slot with the material and name
                    // from its earlier use.
                    if (getal == 1) tempgameobject2.GetComponent<Renderer>().material = mat1;
                    if (getal == 2) tempgameobject2.GetComponent<Renderer>().material = mat2;
                    if (getal == 3) tempgameobject2.GetComponent<Renderer>().material = mat3;
                    if (getal == 4) tempgameobject2.GetComponent<Renderer>().material = mat4;
                    if (getal == 5) tempgameobject2.GetComponent<Renderer>().material = mat5;

                    // The name carries the kind; FindNeighbours compares and counts blocks by name
                    // only.
                    if (getal == 1) tempgameobject2.gameObject.name = "blokje1";
                    if (getal == 2) tempgameobject2.gameObject.name = "blokje2";
                    if (getal == 3) tempgameobject2.gameObject.name = "blokje3";
                    if (getal == 4) tempgameobject2.gameObject.name = "blokje4";
                    if (getal == 5) tempgameobject2.gameObject.name = "blokje5";

                    tempgameobject2.SetActive(true);
                    teller++;

                }

            }
        }

        FindNeighbours();

    }


    void FindNeighbours()
    {
        GameObject tempgameobject1;

        // Ray length matches the one-unit spacing between cell centres.
        float afstand = 1f;
        for (int i = 0; i < teller; i++)
        {
            tempgameobject1 = blokjeslijst[i];
            if (Physics.Raycast(tempgameobject1.transform.position, new Vector3(1, 0, 0), out hit, afstand))
            {
                // On a name match, the hit block's whole group, through its root, is reparented
                // under this block's root, merging the two groups.
                if (tempgameobject1.gameObject.name == hit.collider.gameObject.name) hit.transform.root.parent = tempgameobject1.transform.root;

            }
            if (Physics.Raycast(tempgameobject1.transform.position, new Vector3(-1, 0, 0), out hit, afstand))
            {
                if (tempgameobject1.gameObject.name == hit.collider.gameObject.name) hit.transform.root.parent = tempgameobject1.transform.root;

            }
            if (Physics.Raycast(tempgameobject1.transform.position, new Vector3(0, 0, 1), out hit, afstand))
            {
                if (tempgameobject1.gameObject.name == hit.collider.gameObject.name) hit.transform.root.parent = tempgameobject1.transform.root;

            }
            if (Physics.Raycast(tempgameobject1.transform.position, new Vector3(0, 0, -1), out hit, afstand))
            {
                if (tempgameobject1.gameObject.name == hit.collider.gameObject.name) hit.transform.root.parent = tempgameobject1.transform.root;

            }

        }






        // tel de blokjes (nummers 1 tot 5)

        Globals.aantal1 = 0;
        Globals.aantal2 = 0;
        Globals.aantal3 = 0;
        Globals.aantal4 = 0;
        Globals.aantal5 = 0;

        for (int i = 0; i < teller; i++)
        {
            tempgameobject1 = blokjeslijst[i];
            if (tempgameobject1.gameObject.name == "blokje1") Globals.aantal1++;
            if (tempgameobject1.gameObject.name == "blokje2") Globals.aantal2++;
            if (tempgameobject1.gameObject.name == "blokje3") Globals.aantal3++;
            if (tempgameobject1.gameObject.name == "blokje4") Globals.aantal4++;
            if (tempgameobject1.gameObject.name == "blokje5") Globals.aantal5++;

        }


        // Number of kinds that appear on the board.
        Globals.aantalsoorten = 0;

        if (Globals.aantal1 > 0) Globals.aantalsoorten++;
        if (Globals.aantal2 > 0) Globals.aantalsoorten++;
        if (Globals.aantal3 > 0) Globals.aantalsoorten++;
        if (Globals.aantal4 > 0) Globals.aantalsoorten++;
        if (Globals.aantal5 > 0) Globals.aantalsoorten++;

        //initialiseer opl-variabelen

        Globals.opl[0] = false;
        Globals.opl[1] = false;
        Globals.opl[2] = false;
        Globals.opl[3] = false;
        Globals.opl[4] = false;

        for (int i = 0; i < teller; i++)
        {
            tempgameobject1 = blokjeslijst[i];
            // The array includes the root's own transform, so its length is the number of
            // transforms in the group this block belongs to.
            Transform[] alletransformatiesinkind = tempgameobject1.transform.root.gameObject.GetComponentsInChildren<Transform>();

            // The flag is set when a group's size equals the kind's total count, so all blocks of
            // that kind touch; for example three blokje2 blocks in one group give 3 == aantal2.
            if (tempgameobject1.gameObject.name == "blokje1" && alletransformatiesinkind.Length == Globals.aantal1) Globals.opl[0] = true;
            if (tempgameobject1.gameObject.name == "blokje2" && alletransformatiesinkind.Length == Globals.aantal2) Globals.opl[1] = true;
            if (tempgameobject1.gameObject.name == "blokje3" && alletransformatiesinkind.Length == Globals.aantal3) Globals.opl[2] = true;
            if (tempgameobject1.gameObject.name == "blokje4" && alletransformatiesinkind.Length == Globals.aantal4) Globals.opl[3] = true;
            if (tempgameobject1.gameObject.name == "blokje5" && alletransformatiesinkind.Length == Globals.aantal5) Globals.opl[4] = true;


        }


    }


    void PuzzelOpgelost()
    {


        foreach (GameObject temp in blokjeslijst)
        {


            // Reading .material returns an instance whose name carries the " (Instance)" suffix;
            // blocks whose material matches none of these names keep it.
            if (temp.GetComponent<Renderer>().material.name == "monster blauw (Instance)") temp.GetComponent<Renderer>().material = blauw2;
            if (temp.GetComponent<Renderer>().material.name == "monster rood (Instance)") temp.GetComponent<Renderer>().material = rood2;
            if (temp.GetComponent<Renderer>().material.name == "monster groen (Instance)") temp.GetComponent<Renderer>().material = groen2;
            if (temp.GetComponent<Renderer>().material.name == "monster geel (Instance)") temp.GetComponent<Renderer>().material = geel2;
            if (temp.GetComponent<Renderer>().material.name == "monster paars (Instance)") temp.GetComponent<Renderer>().material = paars2;

            iTween.ShakeScale(temp, new Vector3(0.2f, 0.2f, 0.2f), 0.5f);




        }

        // Moves are read from the PlayMaker global, not from the aantalmoves field.
        int aantalmovestemp = FsmVariables.GlobalVariables.GetFsmInt("aantalmoves").Value;

        int recordhuidiglevel = 0;
        bool newrecordtemp = false;

        // Only a strictly lower count replaces the record, so a tie is no new record.
        if (level == 0)
        {
            recordhuidiglevel = records_easy[puzzelnummer];
            if (aantalmovestemp < recordhuidiglevel)
            {
                newrecordtemp = true;
                records_easy[puzzelnummer] = aantalmovestemp;
            }

        }

        if (level == 1)
        {
            recordhuidiglevel = records_medium[puzzelnummer];
            if (aantalmovestemp < recordhuidiglevel)
            {
                newrecordtemp = true;
                records_medium[puzzelnummer] = aantalmovestemp;
            }

        }

        if (level == 2)
        {
            recordhuidiglevel = records_hard[puzzelnummer];
            if (aantalmovestemp < recordhuidiglevel)
            {
                newrecordtemp = true;
                records_hard[puzzelnummer] = aantalmovestemp;
            }

        }


        // All three arrays are saved even when only one changed.
        PlayerPrefsX.SetIntArray("records_easy", records_easy);
        PlayerPrefsX.SetIntArray("records_medium", records_medium);
        PlayerPrefsX.SetIntArray("records_hard", records_hard);


        // recordhuidiglevel was read before any update, so this shows the previous best, or 0 for
        // a level outside 0 to 2.
        FsmVariables.GlobalVariables.GetFsmInt("record").Value = recordhuidiglevel;

        // Uses the first PlayMakerFSM on this object.
        PlayMakerFSM tempfsm = (PlayMakerFSM)gameObject.GetComponent(typeof(PlayMakerFSM));
        tempfsm.FsmVariables.GetFsmBool("newrecord").Value = newrecordtemp;

    }

    void OntleedPuzzel()
    {


        TextAsset file1 = (TextAsset)Resources.Load("puzzles zonder id");
        puzzelstring = file1.text;

        file1 = (TextAsset)Resources.Load("difficulty");
        string levelstring = file1.text;

        teller = 0;
        int gevonden = 0;
        int puzzelteller = 0;

        // Each puzzle's difficulty value is level+1; counting until the (puzzelnummer+1)-th match
        // leaves puzzelteller as that puzzle's 1-based position in the full list. Example: level
        // 0, puzzelnummer 1, values 1,2,1 give puzzelteller 3.
        while (gevonden != puzzelnummer+1)
        {
            if (GetGetal(levelstring) == level + 1)
            {
                gevonden++;
            }
            puzzelteller++;
        }

        teller = 0;
        int id = 0;
        // The first puzzle's id sits at the start and is simply skipped; otherwise the number
        // after each '\r' is read as an id until it equals puzzelteller.
        if (puzzelteller == 1) GetGetal(puzzelstring);
        else
        {
            do
            {
                if (puzzelstring[teller] == '\r') id = GetGetal(puzzelstring);

                teller++;
            } while (id != puzzelteller);
        }

        Debug.Log(id);

        // Each record is x, y, kind, then the next record's id; reading stops at the first id of
        // another puzzle, so a puzzle's records must be consecutive.
        do
        {

            int i = GetGetal(puzzelstring);  // x-positie
            int j = GetGetal(puzzelstring); // y-positie
            int aard = GetGetal(puzzelstring); // aard blokje
            // Four raw values map to kinds 1 to 4; any other value is stored as read.
            if (aard == 16776961) aard = 1;
            if (aard == 352256) aard = 2;
            if (aard == 65536) aard = 3;
            if (aard == 16733696) aard = 4;

            // i and j must lie in 0 to 3 to fit the map.
            levelmap[i, j] = aard;

            id = GetGetal(puzzelstring);
        } while (id == puzzelteller);




    }



    /// <summary>
    /// Skips any non-digit characters from teller, including '-', then reads digits and leaves
    /// teller on the first non-digit after them. Example: "x12," from 0 returns 12 with teller on
    /// the comma. At least one character must follow the number.
    /// </summary>
    int GetGetal(string str)
    {

        char teken;
        string getal = string.Empty;

        do
        {
            teken = str[teller];
            teller++;

        } while (teken < '0' || teken > '9');

        // Steps back so teller points at the first digit, which teken already holds.
        teller--;
        do
        {
            getal += teken;
            teller++;
            teken = str[teller];
        } while (teken >= '0' && teken <= '9');


        return int.Parse(getal);
    }


    /// <summary>
    /// Moves index just past the aantal-th occurrence of the character asciicode.
    /// </summary>
    void ZetIndex(int aantal, int asciicode)
    {
        char teken = puzzelstring[0];
        // Scanning starts at the current index rather than 0, so repeated calls keep moving
        // forward; aantal 0 leaves index unchanged.
        for (int i = 0; i < aantal; i++)
        {
            do
            {
                teken = puzzelstring[index];
                index++;
            } while (teken != asciicode);
        }
    }



}

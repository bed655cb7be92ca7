/*
 * Drives the in-game UI for a two-player tile game. A left click on a tile opens the unit board
 * with its required rep, required units and owner, and on the current player's own occupied tile
 * it also enables a slider and a move button. MoveUnit arms a move, and the next click on a
 * collider passes that target, the slider amount and the source tile to
 * CaptureTileManager.CheckIfcanmove. The static menusopen flag is shared by every window here:
 * while it is true, clicks on tiles are ignored. Surrender leads to the end window, and confirming
 * it resets the TestTurnBase statics and reloads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;


public class ButtonTest : MonoBehaviour {

    public Text currentcountry;
    public GameObject tileboard;
    public GameObject UnitBoard;
    public GameObject PlayerUnit;
    public GameObject moveunitbutton;
    public Text reptext;
    public Text requiredunits;
    public Text unittext;
    public Text testtext;
    public Text currentowner;
    public Text tilename;
    /// <summary>
    /// Static, so it is shared by every instance; set when the unit board opens and cleared by
    /// cancel, close or a successful move.
    /// </summary>
    public static bool unitboardopen = false;
    public Slider slid;
    /// <summary>
    /// Units on the tile last opened; it becomes the slider maximum and the denominator of the
    /// slider readout.
    /// </summary>
    private int tempunitamount;
    /// <summary>
    /// The tile GameObject that opened the board; it is passed as the source of the move to
    /// CheckIfcanmove.
    /// </summary>
    public GameObject tempplayer;
    /// <summary>
    /// Set by MoveUnit; while true, Update reads the next left click on a collider as the move
    /// target.
    /// </summary>
    public bool playermove;
    public ErrorMessages errormessage;
    /// <summary>
    /// Static flag that gates Update's tile-inspect branch; each window that opens sets it and each
    /// close handler clears it.
    /// </summary>
    public static bool menusopen;
    public GameObject surrenderwindow;
    public GameObject endgamewindow;
    public Text playersurrenderingtxt;
    public Text playerendingtxt;
    AudioController audioController;





    /// <summary>
    /// Does nothing but play the sound when another menu is already open, so the surrender window
    /// cannot stack on the tile board. If CurrentPlayer is neither name, the window opens with its
    /// previous text.
    /// </summary>
    public void surrendergame()
    {
        audioController.playSoundEffect(SoundEffects.btnSound);
        if (menusopen == false)
        {

            surrenderwindow.SetActive(true);
            ButtonTest.menusopen = true;

            if (TestTurnBase.CurrentPlayer == "Player1")
            {
                playersurrenderingtxt.text = "Player 1 is about to surrender";
            }

            if (TestTurnBase.CurrentPlayer == "Player2")
            {
                playersurrenderingtxt.text = "Player 2 is about to surrender";
            }
        }

    }

    public void closesurrenderwindow()
    {
        audioController.playSoundEffect(SoundEffects.btnSound);
        surrenderwindow.SetActive(false);
        ButtonTest.menusopen = false;
    }

    /// <summary>
    /// The surrendering player loses, so the other player's number is passed on: Player1
    /// surrendering calls Endgamereload(2). Any other CurrentPlayer value only plays the sound.
    /// </summary>
    public void confirmsurrender()
    {
        audioController.playSoundEffect(SoundEffects.btnSound);
        if (TestTurnBase.CurrentPlayer == "Player1")
        {
            playersurrenderingtxt.text = "Player 1 is about to surrender";
            Endgamereload(2);
        }

        if (TestTurnBase.CurrentPlayer == "Player2")
        {
            playersurrenderingtxt.text = "Player 2 is about to surrender";
            Endgamereload(1);
        }




    }

    /// <summary>
    /// winner is the winning player's number, 1 or 2; any other value opens the end window with its
    /// text unchanged. menusopen stays true, so tile clicks are blocked until confirmendgameload.
    /// </summary>
    public void Endgamereload(int winner)
    {
        audioController.playSoundEffect(SoundEffects.btnSound);
        ButtonTest.menusopen = true;
        surrenderwindow.SetActive(false);
        endgamewindow.SetActive(true);

        switch (winner)
        {
            case 1:
                playerendingtxt.text = "Player 1 Has cONQUERED THE wORLD";
                break;

            case 2:
                playerendingtxt.text = "Player 2 Has cONQUERED THE wORLD";
                break;
        }




    }
    /// <summary>
    /// These are statics, so they keep their values across a scene load and have to be reset by
    /// hand to 100 units and 1000 rep per player. menusopen is cleared for the same reason before
    /// scene index 0 loads.
    /// </summary>
    public void confirmendgameload()
    {
        audioController.playSoundEffect(SoundEffects.btnSound);
        TestTurnBase.playerOneUnits = 100;
        TestTurnBase.playerTwoUnits = 100;
        TestTurnBase.playerOneRep = 1000;
        TestTurnBase.playerTwoRep = 1000;


        ButtonTest.menusopen = false;
        Application.LoadLevel(0);

    }
    //adding unit to slider
    public void sliderchangetest() {

        // Shows the chosen amount over the tile's unit count, for example "3 /7" with the slider
        // at 3 on a tile holding 7 units.
        testtext.text = slid.value.ToString() + " /" + tempunitamount;

    }


    /// <summary>
    /// Every handler calls audioController, so they depend on Start having cached
    /// AudioController.instance first. The slider and its text are shown here, but opening a tile
    /// hides them again unless the current player owns an occupied tile.
    /// </summary>
    public void Start()
    {
        audioController = AudioController.instance;
        tileboard.SetActive(false);
        UnitBoard.SetActive(false);
        slid.gameObject.SetActive(true);
        testtext.gameObject.SetActive(true);
    }



    /// <summary>
    /// Leaves playermove as it is; only the board, the slider and the two flags are reset.
    /// </summary>
    public void canclemovement()
    {
        audioController.playSoundEffect(SoundEffects.btnSound);
        UnitBoard.SetActive(false);
        slid.gameObject.SetActive(false);
        testtext.gameObject.SetActive(false);

        ButtonTest.menusopen = false;
        ButtonTest.unitboardopen = false;
    }
    // Update is called once per frame
    void Update()
    {
        // Only opens a tile when no window is open and the camera is not being dragged. A raycast
        // with a zero direction acts as a point test at the mouse's world position.
        if (Input.GetMouseButtonDown(0) && menusopen == false && CameraController.bDragging == false)
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            // A click on empty space leaves hit.transform null; the exception this raises is
            // caught below and printed, so nothing opens.
            try
            {
                if (hit.transform.gameObject.tag == "Tile")
                {
                    audioController.playSoundEffect(SoundEffects.btnSound);
                    // Blocks further tile clicks until the board is closed, cancelled or a move
                    // resolves.
                    ButtonTest.menusopen = true;
                    TileScript tempgo = hit.transform.gameObject.GetComponent<TileScript>();
                    reptext.text = "Required Rep : " + tempgo.requiredRep;
                    tilename.text = tempgo.TileName;
                    unittext.text = "Required Units : " + tempgo.requireUnits;

                    if (tempgo.isOwned)
                    {
                        currentowner.text = "Owned by : " + tempgo.TileOwner;
                    }
                    else
                    {
                        currentowner.text = "Currently Not Owned";
                    }

                    // The slider, its text and the move button start hidden here; only the owner
                    // branches below show them again.
                    UnitBoard.SetActive(true);
                    unitboardopen = true;
                    requiredunits.text = string.Empty;
                    tempplayer = hit.transform.gameObject;
                    slid.gameObject.SetActive(false);
                    testtext.gameObject.SetActive(false);
                    moveunitbutton.SetActive(false);
                    // Own tile with units: a tile holding 5 units gives a slider range of 0 to 5
                    // and a readout such as "0/5", and the move button is shown. Own tile with 0
                    // units: all three stay hidden.
                    if (TestTurnBase.CurrentPlayer == "Player1" && hit.transform.gameObject.GetComponent<TileScript>().TileOwner == "Player1")
                    {
                        if (hit.transform.gameObject.GetComponent<TileScript>().unitscurrentlyon > 0)
                        {
                            slid.gameObject.SetActive(true);
                            testtext.gameObject.SetActive(true);
                            tempunitamount = hit.transform.gameObject.GetComponent<TileScript>().unitscurrentlyon;
                            slid.maxValue = tempunitamount;
                            testtext.text = slid.value.ToString() + "/" + tempunitamount;
                            requiredunits.text = hit.transform.gameObject.GetComponent<TileScript>().unitscurrentlyon + " Units";
                            moveunitbutton.SetActive(true);
                        }
                    }
                    else if (TestTurnBase.CurrentPlayer == "Player1" && hit.transform.gameObject.GetComponent<TileScript>().TileOwner != "Player1" && hit.transform.gameObject.GetComponent<TileScript>().unitscurrentlyon > 0)
                    {
                        // Tile not owned by the current player but holding units: the count is
                        // shown, but no slider or move button, so no move can start from it.
                        tempunitamount = hit.transform.gameObject.GetComponent<TileScript>().unitscurrentlyon;
                        requiredunits.text = hit.transform.gameObject.GetComponent<TileScript>().unitscurrentlyon + " Units";
                        moveunitbutton.SetActive(false);
                    }




                    // Same rules as the Player1 block above, applied to Player2.
                    if (TestTurnBase.CurrentPlayer == "Player2" && hit.transform.gameObject.GetComponent<TileScript>().TileOwner == "Player2")
                    {
                        if (hit.transform.gameObject.GetComponent<TileScript>().unitscurrentlyon > 0)
                        {
                            slid.gameObject.SetActive(true);
                            testtext.gameObject.SetActive(true);
                            tempunitamount = hit.transform.gameObject.GetComponent<TileScript>().unitscurrentlyon;
                            slid.maxValue = tempunitamount;
                            testtext.text = slid.value.ToString() + "/" + tempunitamount;
                            moveunitbutton.SetActive(true);
                            requiredunits.text = hit.transform.gameObject.GetComponent<TileScript>().unitscurrentlyon + " Units";
                        }



                    }
                    else if (TestTurnBase.CurrentPlayer == "Player2" && hit.transform.gameObject.GetComponent<TileScript>().TileOwner != "Player2" && hit.transform.gameObject.GetComponent<TileScript>().unitscurrentlyon > 0)
                    {
                        moveunitbutton.SetActive(false);
                        tempunitamount = hit.transform.gameObject.GetComponent<TileScript>().unitscurrentlyon;
                        requiredunits.text = hit.transform.gameObject.GetComponent<TileScript>().unitscurrentlyon + " Units";
                    }


                }
            }
            catch (System.Exception e)
            {
                print(e);
            }

        }
        //moving to tile

        if (playermove == true)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // This branch does not check menusopen. MoveUnit leaves menusopen true, so the
                // tile-inspect branch above stays off while the target click is read.
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                // A click that hits no collider keeps playermove set and waits for another click.
                if (hit)
                {
                    audioController.playSoundEffect(SoundEffects.btnSound);
                    // After a successful move noturns is set to 0, so later moves this turn end up
                    // in the error branch.
                    if (TestTurnBase.noturns > 0)
                    {

                        // The slider value is truncated to an int for the unit count; the source
                        // is the tile that opened the board.
                        if (gameObject.GetComponent<CaptureTileManager>().CheckIfcanmove(hit.transform.gameObject, (int)slid.value, tempplayer))
                        {
                            playermove = false;

                            unitboardopen = false;
                            ButtonTest.menusopen = false;
                            TestTurnBase.noturns = 0;
                        }
                        else
                        {
                            ButtonTest.menusopen = false;
                            playermove = false;
                        }
                    }

                    else
                    {
                        // No moves left: shows error message 2 and cancels the pending move.
                        errormessage.setmessage(2);
                        ButtonTest.menusopen = false;
                        playermove = false;
                    }

                }



            }
        }
    }
    //closing unit and tile board
    public void closetilepannel()
    {
        // Clears both boards and both flags, but does not reset playermove.
        audioController.playSoundEffect(SoundEffects.btnSound);
        unitboardopen = false;
        UnitBoard.SetActive(false);
        tileboard.SetActive(false);
        ButtonTest.menusopen = false;
    }

    //this starts a unit moving
    public void MoveUnit()
    {
        audioController.playSoundEffect(SoundEffects.btnSound);
        // Only arms the move; the move itself is resolved on the next click in Update.
        playermove = true;
        UnitBoard.SetActive(false);
        UnitInfo.moveingone = true;
        // Reports the slider amount chosen for this move.
        errormessage.showunitsmoved(slid.value);
    }
}

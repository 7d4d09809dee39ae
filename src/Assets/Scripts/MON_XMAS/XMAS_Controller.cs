/*
 * Hands out gift boxes and picks presents. ReturnNextAvailableGiftBox returns the first box in
 * BoxList whose XMAS_Present is marked available and counts it as used. CheckBoxAvailable keeps
 * boxCounter and allBoxesUsed in step and refreshes the free timer button after every change.
 * SelectNextGift draws a random index into PresentList that differs from the last five picks and
 * pushes it into a history shared by all instances.
 */
using System.Collections.Generic;
using UnityEngine;

public class XMAS_Controller : MonoBehaviour
{
    public XMAS_PresentButton_AdView AdButton;
    public XMAS_PresentButton_Free TimerButton;
    /// <summary>
    /// True once boxCounter reaches BoxList.Count, and ReturnNextAvailableGiftBox then returns null
    /// without looking at any box.
    /// </summary>
    public bool allBoxesUsed = false;
    /// <summary>
    /// Boxes handed out minus boxes given back, changed only through CheckBoxAvailable.
    /// </summary>
    public int boxCounter;

    [Header("Gift Boxes")]
    public List<GameObject> BoxList;
    /// <summary>
    /// A field, not a local, so it keeps the last box found between calls and starts as null.
    /// </summary>
    private GameObject NextAvailableBox;

    [Header("Presents")]
    public int giftCounter;
    public List<GameObject> PresentList;
    /// <summary>
    /// Static, so the history survives scene loads and is shared by every XMAS_Controller. Keys 1
    /// to 5 run from newest to oldest. 1000 lies outside any index Random.Range can return for a
    /// list smaller than that, so the starting slots block no draw until real picks replace them.
    /// </summary>
    public static Dictionary<int, int> LastFiveGifts = new Dictionary<int, int>
    {
        //set initially out of range to be ignored in first check
        { 1, 1000},
        { 2, 1000},
        { 3, 1000},
        { 4, 1000},
        { 5, 1000}
    };

    /// <summary>
    /// Index into PresentList set by SelectNextGift and left for other code to read.
    /// </summary>
    public int nextPresent;


    public GameObject ReturnNextAvailableGiftBox()
    {
        if (!allBoxesUsed)
        {
            
            // Boxes are checked in list order from index 0 up to 28, and the first available one
            // wins. Reaching index n needs BoxList to hold at least n + 1 entries, and entries
            // past 28 are never picked.
            if (BoxList[0].GetComponent<XMAS_Present>().isAvailable)
            {
                
                NextAvailableBox = BoxList[0];
                // Counts the box as taken, but the box's own isAvailable flag isn't changed here.
                CheckBoxAvailable(true);
            }
            else if (BoxList[1].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[1];
                CheckBoxAvailable(true);
            }
            else if (BoxList[2].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[2];
                CheckBoxAvailable(true);
            }
            else if (BoxList[3].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[3];
                CheckBoxAvailable(true);
            }
            else if (BoxList[4].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[4];
                CheckBoxAvailable(true);
            }
            else if (BoxList[5].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[5];
                CheckBoxAvailable(true);
            }
            else if (BoxList[6].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[6];
                CheckBoxAvailable(true);
            }
            else if (BoxList[7].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[7];
                CheckBoxAvailable(true);
            }
            else if (BoxList[8].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[8];
                CheckBoxAvailable(true);
            }
            else if (BoxList[9].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[9];
                CheckBoxAvailable(true);
            }
            else if (BoxList[10].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[10];
                CheckBoxAvailable(true);
            }
            else if (BoxList[11].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[11];
                CheckBoxAvailable(true);
            }
            else if (BoxList[12].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[12];
                CheckBoxAvailable(true);
            }
            else if (BoxList[13].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[13];
                CheckBoxAvailable(true);
            }
            else if (BoxList[14].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[14];
                CheckBoxAvailable(true);
            }
            else if (BoxList[15].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[15];
                CheckBoxAvailable(true);
            }
            else if (BoxList[16].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[16];
                CheckBoxAvailable(true);
            }
            else if (BoxList[17].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[17];
                CheckBoxAvailable(true);
            }
            else if (BoxList[18].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[18];
                CheckBoxAvailable(true);
            }
            else if (BoxList[19].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[19];
                CheckBoxAvailable(true);
            }
            else if (BoxList[20].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[20];
                CheckBoxAvailable(true);
            }
            else if (BoxList[21].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[21];
                CheckBoxAvailable(true);
            }
            else if (BoxList[22].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[22];
                CheckBoxAvailable(true);
            }
            else if (BoxList[23].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[23];
                CheckBoxAvailable(true);
            }
            else if (BoxList[24].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[24];
                CheckBoxAvailable(true);
            }
            else if (BoxList[25].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[25];
                CheckBoxAvailable(true);
            }
            else if (BoxList[26].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[26];
                CheckBoxAvailable(true);
            }
            else if (BoxList[27].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[27];
                CheckBoxAvailable(true);
            }
            else if (BoxList[28].GetComponent<XMAS_Present>().isAvailable)
            {
                NextAvailableBox = BoxList[28];
                CheckBoxAvailable(true);
            }

            return NextAvailableBox;
        }
        else
        {
            return null;
        }

        
    }

    /// <summary>
    /// addBox true counts a box handed out and false counts one given back. Example: with 29 boxes
    /// and boxCounter at 28, adding makes 29 and allBoxesUsed turns true; giving one back makes 28
    /// and it turns false again.
    /// </summary>
    public void CheckBoxAvailable(bool addBox)
    {

        if (addBox)
        {
            boxCounter++;
        }
        else
        {
            boxCounter--;
        }



        if (boxCounter >= BoxList.Count)
        {
            allBoxesUsed = true;
            // The timer button is refreshed in both branches, after allBoxesUsed already holds its
            // new value.
            TimerButton.UpdateScreen();
        }
        else
        {
            allBoxesUsed = false;
            TimerButton.UpdateScreen();
        }
    }

    public void SelectNextGift()
    {
        // The integer Random.Range excludes its upper bound, so the result runs from 0 to
        // PresentList.Count - 1.
        nextPresent = Random.Range(0, PresentList.Count);

        //gen new number until it doesn't match
        while (nextPresent == LastFiveGifts[1] || nextPresent == LastFiveGifts[2] || nextPresent == LastFiveGifts[3] || nextPresent == LastFiveGifts[4] || nextPresent == LastFiveGifts[5])
        {
            // Redraws until the value matches none of the last five picks. PresentList needs more
            // than five entries for this loop to be sure to finish once five distinct picks fill
            // the history.
            nextPresent = Random.Range(0, PresentList.Count);
        }

        // Shifts the history one slot older and drops slot 5. Example: history 4, 9, 2, 1000, 1000
        // with pick 6 becomes 6, 4, 9, 2, 1000.
        LastFiveGifts[5] = LastFiveGifts[4];
        LastFiveGifts[4] = LastFiveGifts[3];
        LastFiveGifts[3] = LastFiveGifts[2];
        LastFiveGifts[2] = LastFiveGifts[1];
        LastFiveGifts[1] = nextPresent;

    }

}

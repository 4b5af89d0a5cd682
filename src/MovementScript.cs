/*
 * Moves a pair of cards one slot along a five-slot ring: left, middle, right, spare right and
 * spare left. Each move reads the slot flags on the first child's CardProperty and starts one
 * coroutine. That coroutine waits one second, then writes the new slot to both cards. Some moves
 * also reposition the children, reset the group to the local origin or hide the group. MoveToRight
 * steps left to middle to right to spare right to spare left and back to left, and MoveToLeft
 * walks the same ring the other way.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MovementScript : MonoBehaviour
{
    /// <summary>
    /// Needs at least two entries before Start, which fills entries 0 and 1 from the first two
    /// children; a shorter array throws there. Slot flags are read from entry 0 only but written to
    /// both.
    /// </summary>
    public CardProperty[] cardProperty;
    Coroutine rightCo = null, leftCo = null, middleCo = null, spareLeftCo = null, spareRightCo = null;
    // Use this for initialization
    void Start()
    {
        cardProperty[0] = gameObject.transform.GetChild(0).GetComponent<CardProperty>();
        cardProperty[1] = gameObject.transform.GetChild(1).GetComponent<CardProperty>();

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void MoveToRight()
    {
        // A group in a spare slot is inactive, and an inactive object starts no coroutine.
        gameObject.SetActive(true);
        // The first flag set wins, in this order; with no flag set the call only activates the
        // group. Example: a group flagged rightCard starts right(), which one second later marks
        // it spareRightCard and hides it.
        if (cardProperty[0].leftCard)
            leftCo = StartCoroutine(left());
        else if (cardProperty[0].middleCard)
            middleCo = StartCoroutine(middle());
        else if (cardProperty[0].rightCard)
            rightCo = StartCoroutine(right());
        else if (cardProperty[0].spareRightCard)
            spareRightCo = StartCoroutine(spareRight());
        else if (cardProperty[0].spareLeftCard)
            spareLeftCo = StartCoroutine(spareLeft());
    }

    public void MoveToLeft()
    {
        gameObject.SetActive(true);
        // Flags are checked in a different order from MoveToRight, and the coroutine names do not
        // match the destination: a middle group runs spareLeft2, which turns it into a left group.
        if (cardProperty[0].middleCard)
            middleCo = StartCoroutine(spareLeft2());
        else if (cardProperty[0].leftCard)
            leftCo = StartCoroutine(spareRight2());
        else if (cardProperty[0].spareLeftCard)
            spareLeftCo = StartCoroutine(right2());
        else if (cardProperty[0].spareRightCard)
            spareRightCo = StartCoroutine(middle2());
        else if (cardProperty[0].rightCard)
            rightCo = StartCoroutine(left2());
    }


    // Manual
    IEnumerator spareLeft2()
    {
        // Flags change only after this wait, so a call within that second still reads the old slot
        // and starts the same move again.
        yield return new WaitForSeconds(1f);
        gameObject.transform.GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(-250f, -36, 0);
        gameObject.transform.GetChild(1).GetComponent<RectTransform>().localPosition = new Vector3(-250, -36, 0);
        gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        cardProperty[0].middleCard = false;
        cardProperty[0].leftCard = true;
        cardProperty[1].middleCard = false;
        cardProperty[1].leftCard = true;
    }
    IEnumerator spareRight2()
    {
        yield return new WaitForSeconds(1f);
        // Deactivating stops any later resumption, but this coroutine has no further yield, so the
        // remaining lines still run.
        gameObject.SetActive(false);
        cardProperty[0].leftCard = false;
        cardProperty[0].spareLeftCard = true;
        cardProperty[1].leftCard = false;
        cardProperty[1].spareLeftCard = true;
        gameObject.transform.GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(-400f, -36, 0);
        gameObject.transform.GetChild(1).GetComponent<RectTransform>().localPosition = new Vector3(-400, -36, 0);
        gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
    }
    IEnumerator right2()
    {
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
        // Turns the child card objects back on; each child needs an Image component or this line
        // throws.
        gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().gameObject.SetActive(true);
        gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().gameObject.SetActive(true);
        gameObject.transform.GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(380, -36, 0);
        gameObject.transform.GetChild(1).GetComponent<RectTransform>().localPosition = new Vector3(380, -36, 0);
        gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        cardProperty[0].spareLeftCard = false;
        cardProperty[0].spareRightCard = true;
        cardProperty[1].spareRightCard = true;
        cardProperty[1].spareLeftCard = false;
    }
    IEnumerator left2()
    {
        yield return new WaitForSeconds(1f);
        // Moves a right group into the middle slot; here the children sit lower (y -76) than in
        // the other slots (y -36).
        gameObject.transform.GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(20, -76, 0);
        gameObject.transform.GetChild(1).GetComponent<RectTransform>().localPosition = new Vector3(20, -76, 0);
        gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        cardProperty[0].middleCard = true;
        cardProperty[0].rightCard = false;
        cardProperty[1].middleCard = true;
        cardProperty[1].rightCard = false;
    }
    IEnumerator middle2()
    {
        yield return new WaitForSeconds(1f);
        gameObject.transform.GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(280, -36, 0);
        gameObject.transform.GetChild(1).GetComponent<RectTransform>().localPosition = new Vector3(280, -36, 0);
        gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        cardProperty[0].spareRightCard = false;
        cardProperty[0].rightCard = true;
        cardProperty[1].rightCard = true;
        cardProperty[1].spareRightCard = false;
    }
    IEnumerator spareLeft()
    {
        yield return new WaitForSeconds(1f);
        // Only the group is reset here; the children keep the positions an earlier move gave them.
        gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        cardProperty[0].spareLeftCard = false;
        cardProperty[0].leftCard = true;
        cardProperty[1].spareLeftCard = false;
        cardProperty[1].leftCard = true;
    }
    IEnumerator spareRight()
    {
        yield return new WaitForSeconds(1f);
        // Hides the group as it reaches spare left; a later MoveToRight or MoveToLeft reactivates
        // it first.
        gameObject.SetActive(false);
        gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().gameObject.SetActive(true);
        gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().gameObject.SetActive(true);
        cardProperty[0].spareRightCard = false;
        cardProperty[0].spareLeftCard = true;
        cardProperty[1].spareRightCard = false;
        cardProperty[1].spareLeftCard = true;
    }
    IEnumerator right()
    {
        yield return new WaitForSeconds(1f);
        // Hides the group as it reaches spare right.
        gameObject.SetActive(false);
        cardProperty[0].spareRightCard = true;
        cardProperty[0].rightCard = false;
        cardProperty[1].spareRightCard = true;
        cardProperty[1].rightCard = false;
    }
    IEnumerator left()
    {
        yield return new WaitForSeconds(1f);
        // Changes only flags; this move sets no position.
        cardProperty[0].middleCard = true;
        cardProperty[0].leftCard = false;
        cardProperty[1].middleCard = true;
        cardProperty[1].leftCard = false;
    }
    IEnumerator middle()
    {
        yield return new WaitForSeconds(1f);
        cardProperty[0].middleCard = false;
        cardProperty[0].rightCard = true;
        cardProperty[1].middleCard = false;
        cardProperty[1].rightCard = true;
    }

}

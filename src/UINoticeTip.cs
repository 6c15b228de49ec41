/*
 * Shows a two-button prompt: ShowTwoBtnTip fills the texts, keeps both callbacks and brings the
 * object to the front, and a click on either button hides it before running that button's stored
 * callback.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The notice with a title, a message and two buttons; each button hides it and calls its action.
/// </summary>
public class UINoticeTip : MonoBehaviour
{
    private Text txtTitle;
    private Text txtContent;
    private Text txtLeft;
    private Text txtRight;
    private UnityAction leftAction;
    private UnityAction rightAction;

    void Awake()
    {
        txtTitle = transform.Find("Title").GetComponent<Text>();
        txtContent = transform.Find("Content").GetComponent<Text>();
        Button btnLeft = transform.Find("LeftBtn").GetComponent<Button>();
        Button btnRight = transform.Find("RightBtn").GetComponent<Button>();
        txtLeft = btnLeft.transform.Find("Text").GetComponent<Text>();
        txtRight = btnRight.transform.Find("Text").GetComponent<Text>();
        // The lambdas read the fields at click time, so each click runs the callbacks from the
        // latest ShowTwoBtnTip call.
        btnLeft.onClick.AddListener(() => OnClickButton(leftAction));
        btnRight.onClick.AddListener(() => OnClickButton(rightAction));
    }

    /// <summary>
    /// Needs Awake to have run first, which Unity does only once the object has been active; until
    /// then the text fields are null and this throws.
    /// </summary>
    public void ShowTwoBtnTip(string title, string content, string leftText, string rightText, UnityAction leftAction, UnityAction rightAction)
    {
        txtTitle.text = title;
        txtContent.text = content;
        txtLeft.text = leftText;
        txtRight.text = rightText;
        this.leftAction = leftAction;
        this.rightAction = rightAction;
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }

    private void OnClickButton(UnityAction action)
    {
        // Hiding first lets an action that calls ShowTwoBtnTip again leave the new tip visible.
        gameObject.SetActive(false);
        if (action != null)
        {
            action();
        }
    }
}

using UnityEngine;
using System.Collections;
using UnityEngine.UI;


/// <summary>
/// 弹窗文本 动态调整组件
/// </summary>
public class TextMaxWidth : MonoBehaviour
{

    public int MAX_WIDTH = 100; //最大的宽度
    private Text _text;

    void Start()
    {
        _text = this.transform.GetComponent<Text>();
    }

    public void CheckTheSize()
    {
        StartCoroutine(CheckSize());
    }

    IEnumerator CheckSize()
    {
        // Back to its preferred width, then wait one frame so the layout pass has computed it.
        this.transform.GetComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
        yield return 0;

        if (_text.rectTransform.rect.width >= MAX_WIDTH)
        {
            // A ContentSizeFitter must be on this object; width is fixed at MAX_WIDTH and the text
            // wraps.
            this.transform.GetComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
            _text.rectTransform.sizeDelta = new Vector2(MAX_WIDTH, 0);
        }
        else
        {
            this.transform.GetComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
        }
    }
}

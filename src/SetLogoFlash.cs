using UnityEngine;
using UnityEngine.UI;

public class SetLogoFlash : MonoBehaviour
{
    /// <summary>
    /// 光颜色
    /// </summary>
    public Color color = Color.white;

    /// <summary>
    /// 角度
    /// </summary>
    public float angle = 45f;

    /// <summary>
    /// 光宽度
    /// </summary>
    public float width = 0.2f;

    /// <summary>
    /// 流光滑动时间
    /// </summary>
    public float loopTime = 1f;

    /// <summary>
    /// 两次光的间隔时间
    /// </summary>
    public float interval = 3f;

    /// <summary>
    /// 使用的shader
    /// </summary>
    public Shader shader;

    /// <summary>
    /// materail
    /// </summary>
    private Material mat;

    /// <summary>
    /// 图片
    /// </summary>
    private Image image;

    private void Awake()
    {
        // 获取Image，利用这个shader必须要有个image
        image = transform.GetComponent<Image>();

        // Without an Image on this object no material is created and nothing glints.
        if (image)
        {
            // 创建材质
            mat = new Material(shader);

            // The values are copied once in Awake; changing the fields later does not update the
            // effect.
            mat.SetColor("_FlashColor", color);
            mat.SetFloat("_Angle", angle);
            mat.SetFloat("_Width", width);
            mat.SetFloat("_LoopTime", loopTime);
            mat.SetFloat("_Interval", interval);
            //赋值给Image
            image.material = mat;
        }
    }

    private void OnDestroy()
    {
        Destroy(mat);
    }
}

using UnityEngine;
using UnityEngine.UI;

public class SetWaterShake : MonoBehaviour
{
    /// <summary>
    /// 抖动幅度
    /// </summary>
    public float magnitude = 1f;

    /// <summary>
    /// 频率
    /// </summary>
    public float frequency = 1f;

    /// <summary>
    /// 波长倒数
    /// </summary>
    public float inverseWaveLen = 10f;

    /// <summary>
    /// 波动速度
    /// </summary>
    public float speed = 0.5f;

    /// <summary>
    /// 流动shader
    /// </summary>
    public Shader shader;

    /// <summary>
    /// 材质
    /// </summary>
    private Material mat;

    /// <summary>
    /// 混有image
    /// </summary>
    private Image image;

    private void Awake()
    {
        // 获取组件
        image = transform.GetComponent<Image>();

        // Without an Image nothing is created; each instance gets its own material.
        if (image)
        {
            // 创建材质
            mat = new Material(shader);
            // The values are read only here, so later edits to the fields have no effect.
            mat.SetFloat("_Magnitude", magnitude);
            mat.SetFloat("_Frequency", frequency);
            mat.SetFloat("_InvWaveLength", inverseWaveLen);
            mat.SetFloat("_Speed", speed);
            //赋值
            image.material = mat;
        }
    }

    private void OnDestroy()
    {
        Destroy(mat);
    }
}

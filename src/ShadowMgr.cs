/*
 * Builds a projected shadow. An orthographic camera renders the objects on the caster layers,
 * using a replacement shader, into a square render texture on a black background. A projector on
 * the same object casts that texture through the shadow material onto everything outside the
 * ignore layers. Start creates the texture, then the projector, then the camera, because the
 * projector binds the texture and the camera copies the projector's clip planes. While the runtime
 * flag is on, Update copies the size and layer settings to both components every frame.
 */
using UnityEngine;

/// <summary>
/// 需要挂到发射阴影的物体上
/// </summary>
[ExecuteInEditMode]
public class ShadowMgr : MonoBehaviour
{
    #region 属性
    //==============属性

    /// <summary>
    /// 测试用，实时改变
    /// </summary>
    [Header("调整下面暴露参数可以改，改完记得关闭")]
    public bool isRuntimeModifyProps = false;

    /// <summary>
    /// shadowcaster的layer mask
    /// </summary>
    [Header("投射阴影的物体")]
    public LayerMask m_layerCaster;

    /// <summary>
    /// ignore的layer mask
    /// </summary>
    [Header("不接收阴影的物体")]
    public LayerMask m_layerIgnoreReceiver;

    /// <summary>
    /// shadow的材质
    /// </summary>
    [Header("投射阴影需要的材质球")]
    public Material m_shadowMat;

    /// <summary>
    /// Projector and camera both use this as their orthographic half-height, so they cover the same
    /// area and the shadow lines up with its casters.
    /// </summary>
    [Header("正交模式的投影相机视窗大小")]
    public float m_projectorSize = 20f;
    /// <summary>
    /// 目的地
    /// </summary>
    [Header("看需要去调整吧...")]
    public Transform m_followObj;
    /// <summary>
    /// 渲染纹理大小
    /// </summary>
    [Header("不要运行时改")]
    public int m_renderTextureSzie = 2048;

    /// <summary>
    /// 渲染纹理
    /// </summary>
    private RenderTexture m_renderTexture;
    /// <summary>
    /// 投影器
    /// </summary>
    private Projector m_projector;

    /// <summary>
    /// 相机
    /// </summary>
    private Camera m_camera;
    #endregion

    #region 主逻辑
    //==============主逻辑
    private void Start()
    {
        SetRenderTexture();
        SetProjector();
        SetCamera();
    }

    private void SetRenderTexture()
    {
        // The texture is square and has no depth buffer. Its size is read only here, so changing
        // it later has no effect.
        m_renderTexture = new RenderTexture(m_renderTextureSzie, m_renderTextureSzie, 0, RenderTextureFormat.ARGB32);
        m_renderTexture.name = "ShadowRenderTexture";
        m_renderTexture.antiAliasing = 1;
        m_renderTexture.filterMode = FilterMode.Bilinear;
        m_renderTexture.wrapMode = TextureWrapMode.Clamp;
    }

    private void OnDestroy()
    {
        // DestroyImmediate, as the component also runs in edit mode.
        if (m_renderTexture != null)
        {
            DestroyImmediate(m_renderTexture);
        }
    }

    private void SetProjector()
    {
        m_projector = gameObject.GetComponent<Projector>();
        if (m_projector == null)
        {
            m_projector = gameObject.AddComponent<Projector>();
        }
        m_projector.material = m_shadowMat;
        m_projector.orthographic = true;
        m_projector.orthographicSize = m_projectorSize;
        m_projector.ignoreLayers = m_layerIgnoreReceiver;
        // m_projector.material is m_shadowMat, assigned above, so the texture is set on that
        // material itself and every user of it sees this texture.
        m_projector.material.SetTexture("_ShadowTex", m_renderTexture);
    }

    private void SetCamera()
    {
        m_camera = gameObject.GetComponent<Camera>();
        if (m_camera == null)
        {
            m_camera = gameObject.AddComponent<Camera>();
        }
        m_camera.clearFlags = CameraClearFlags.SolidColor;
        m_camera.backgroundColor = Color.black;
        m_camera.orthographic = true;
        m_camera.orthographicSize = m_projectorSize;
        // The low depth makes this camera render before the usual cameras each frame.
        m_camera.depth = -100f;
        m_camera.nearClipPlane = m_projector.nearClipPlane;
        m_camera.farClipPlane = m_projector.farClipPlane;
        m_camera.targetTexture = m_renderTexture;
        Shader shader = Shader.Find("Mahjong/ShadowCaster");
        m_camera.cullingMask = m_layerCaster;
        // Each object is drawn with the replacement subshader whose RenderType tag matches its
        // own; objects with no match are not drawn.
        m_camera.SetReplacementShader(shader, "RenderType");
    }

    private void Update()
    {
        //非runtime模式，直接return
        if (!isRuntimeModifyProps)
        {
            return;
        }

        if (!m_projector)
        {
            return;
        }
        if (!m_camera)
        {
            return;
        }

        m_projector.orthographicSize = m_projectorSize;
        m_camera.orthographicSize = m_projectorSize;
        m_camera.cullingMask = m_layerCaster;
        m_projector.ignoreLayers = m_layerIgnoreReceiver;
    }
    #endregion
    #region 后期处理
    //==============后期处理
    private void LateUpdate()
    {
        
    }
    #endregion
}

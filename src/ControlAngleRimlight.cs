using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Drives a repeating sweep on an Image through a material that Awake builds from the given shader
/// and tints with color. While the component is enabled, a coroutine sets the shader's _angle each
/// frame, falling from 1 to 0 over Rate seconds and then restarting.
/// </summary>
public class ControlAngleRimlight : MonoBehaviour
{
    public Shader shader;

    public Color color = Color.yellow;

    public float Rate = 5f;

    float NextTime;
    float angle;
    Material mat;

    Image image;
    void Awake()
    {
        image = transform.GetComponent<Image>();
        if (image)
        {
            mat = new Material(shader);
            mat.SetColor("_RimLightColor", color);
        }
    }

    void OnDisable()
    {
        if (image)
            image.material = null;
        // Stopping by name matches the string-based StartCoroutine in OnEnable.
        StopCoroutine("SetAngle");
    }

    void OnEnable()
    {
        StartCoroutine("SetAngle");
    }

    void OnDestroy()
    {
        Destroy(mat);
    }

    IEnumerator SetAngle()
    {
        if (image)
            image.material = mat;
        while (true)
        {
            if (NextTime <= Time.time)
            {
                NextTime = Time.time + Rate;
                angle = 0;
            }
            else
            {
                // With Rate 5, two seconds after a restart _angle is (5 - 2) / 5 = 0.6.
                angle = (NextTime - Time.time) / Rate;
            }
            mat.SetFloat("_angle", angle);
            yield return null;
        }
    }
}

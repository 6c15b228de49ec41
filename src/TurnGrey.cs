using UnityEngine.EventSystems;
using UnityEngine;

public class TurnGrey : MonoBehaviour
{
    public Material grey;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// This needs an Image on the same GameObject. Setting the material to null on disable restores
    /// the Image's default UI material.
    /// </summary>
    private void OnEnable()
    {
        GetComponent<UnityEngine.UI.Image>().material = grey;
    }

    private void OnDisable()
    {
        GetComponent<UnityEngine.UI.Image>().material = null;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;
using UnityEngine.UI;

//设置点击区域与图片透明度的临界值；

[RequireComponent(typeof(Image))]
public class AlphaHitTestMinimumThreshold : MonoBehaviour
{
	//获取Image
	Image image;
	// Start is called before the first frame update
	void Start()
	{
		//获取物体上挂载的Image
		image = this.GetComponent<Image>();
		//设为透明度部分不能点击
		image.alphaHitTestMinimumThreshold = alpha;
	}

	//设置透明度的临界值；
	public float alpha = 0.5f;

}

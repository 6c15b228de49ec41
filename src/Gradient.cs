/*
 * Recolors every vertex of a UI Text mesh with a vertical two-color gradient. ModifyMesh finds the
 * lowest and highest vertex y and turns each vertex height into a 0–1 fraction. CenterColor maps
 * that fraction to a color that passes through the halfway blend of the two colors at the center
 * fraction.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Simple example of how to modify the text mesh by applying a vertical gradient to it.
/// </summary>
[AddComponentMenu("UI/Effects/TextGradient")]
[RequireComponent(typeof(Text))]
public class Gradient : BaseMeshEffect {
	public Color32 topColor = Color.white;
	public Color32 bottomColor = Color.black;

	[Range(0, 1)] public float center = 0.5f;

	public override void ModifyMesh(VertexHelper vh)
	{
		if (!this.IsActive ())
			return;

		var count = vh.currentVertCount;
		if (count == 0)
			return;

		List<UIVertex> vertexList = new List<UIVertex>();
		for (var i = 0; i < count; i++)
		{
			UIVertex vertex = new UIVertex();
			vh.PopulateUIVertex(ref vertex, i);
			vertexList.Add(vertex);
		}

		// Bottom y-value and the height of the text.
		var bottomY = vertexList[0].position.y;
		var topY    = vertexList[0].position.y;
		for (var i = 1; i < count; i++)
		{
			float y = vertexList[i].position.y;
			if (y > topY)
			{
				topY = y;
			}
			else if (y < bottomY)
			{
				bottomY = y;
			}
		}
		var height = topY - bottomY;
		// Apply the gradient


		for (var i = 0; i < count; i++)
		{
			UIVertex vertex = vertexList[i];
			// Example: with bottomY 0 and topY 20, a vertex at y 5 gets 0.25.
			Color32 newColor = CenterColor(bottomColor, topColor, (vertex.position.y - bottomY) / height);
			vertex.color = newColor;
			vh.SetUIVertex(vertex, i);
		}
	}

	private Color32 CenterColor(Color32 bc, Color32 tc, float time)
	{
		if (center == 0)
		{
			return bc;
		}
		else if (center == 1)
		{
			return tc;
		}
		Color32 middle = Color32.Lerp(bottomColor, topColor, 0.5f);
		Color32 color = tc;
		// With center 0.5, time 0.25 lerps bottom to middle by 0.5, giving a quarter blend; time
		// 0.75 lerps middle to top by 0.5, giving three quarters.
		if (time < center)
		{
			color = Color32.Lerp(bottomColor, middle, time / center);
		}
		else
		{
			color = Color32.Lerp(middle, topColor, ((time - center) / (1 - center)));
		}
		return color;
	}
}

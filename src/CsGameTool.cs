/*
 * Gives Lua, through the static ins set in Awake, helpers that set a material's main texture and
 * convert a local point to world space.
 */
using XLua;
using UnityEngine;

[LuaCallCSharp]
public class CsGameTool : MonoBehaviour
{
	//单例；
	public static CsGameTool ins;

	void Awake()
	{
		ins = this;
	}

	//设置图片；
	public void SetMaterialTexture(Material mat, Texture tex)
	{
		mat.mainTexture = tex;
	}

	//计算全局位置；
	public Vector3 CalcGlobaPositionWithLocalPos(Transform parent, Vector3 localPos)
	{
		return parent.TransformPoint(localPos);
	}
}

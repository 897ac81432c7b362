/*
 * Serializable save record of one skin: id, prefab, material and goods id.
 */
using System;
[Serializable]
public class DSkinData
{
    public int SkinId;
    public string SkinPrefab;
    public string SkinMaterial;
    public int GoodsPreId;

    public DSkinData()
    {

    }
}

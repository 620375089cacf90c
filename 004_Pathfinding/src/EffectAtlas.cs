/*
 * Maps a named pixel rectangle in a texture onto a material's UV scale and offset, so the renderer
 * shows only that region. UpdateMaterial finds the entry in SpriteList, reads the texture size,
 * and fills the tiling and offset fields. UpdateTile writes those fields to the material. Awake
 * calls only UpdateTile, so the fields must already hold computed values, and in play mode the
 * component then removes itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EffectAtlas : MonoBehaviour {
	public float m_OffsetX;
	public float m_OffsetY;
	public string SpriteName;
	public List<EffectSpriteData> SpriteList = new List<EffectSpriteData>();
	public EffectSpriteData SpriteData;
	public int TextureWidth = 1;
	public int TextureHeight = 1;
	private Material m_Material;
	public float m_TilingX = 1f;
	public float m_TilingY = 1f;

	public Material Material
	{
		set
		{
			m_Material = value;
		}
		get
		{
			if (m_Material == null && (renderer != null))
			{
				if (Application.isPlaying)
				{
					m_Material = renderer.material;
				}
				else
				{
					m_Material = renderer.sharedMaterial;
				}
			}
			return m_Material;
		}
	}

	// Use this for initialization
	void Awake () 
	{
		UpdateTile();
	}
	
	void Start () {
	}

	public void UpdateMaterial()
	{
		if (string.IsNullOrEmpty(SpriteName))
		{
			return;
		}
		SpriteData = GetSpriteData(SpriteName);
		if ((Material != null) && (Material.mainTexture != null))
		{
			TextureWidth = Material.mainTexture.width;
			TextureHeight = Material.mainTexture.height;
		}

		if( SpriteData != null)
		{
			m_TilingX =  SpriteData.Width * 1f / TextureWidth;
			m_TilingY =  SpriteData.Height * 1f / TextureHeight;

			m_OffsetX =  SpriteData.X * 1f / TextureWidth;
			// Sprite Y counts from the top, but the UV offset counts from the bottom: Y=0,
			// Height=64 and TextureHeight=256 give 1 - 64/256 = 0.75.
			m_OffsetY =  1f - (SpriteData.Y + SpriteData.Height) * 1f / TextureHeight ;
		}
	}

	public EffectSpriteData GetSpriteData( string spriteName)
	{
		for(int i =0; i < SpriteList.Count; i++)
		{
			if( SpriteList[i].SpriteName == spriteName)
			{
				return SpriteList[i];
			}
		}
		return null;
	}

	public void UpdateTile () {
		if ((Material != null) && (Material.mainTexture != null)){
			Material.mainTextureScale = new Vector2(m_TilingX,m_TilingY);
			// Keeps only the fractional part, so an offset of 1.25 becomes 0.25.
			Material.mainTextureOffset = new Vector2(m_OffsetX - (int)m_OffsetX, m_OffsetY - (int)m_OffsetY);
		}
		
		if (Application.isPlaying){
			Destroy(this);
		}
	}
}

[Serializable]
public class EffectSpriteData {
	public string SpriteName;
	public int X;
	public int Y;
	public int Width;
	public int Height;
	public EffectSpriteData() {
	}
}

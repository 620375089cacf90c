/*
 * Holds a fixed-size byte buffer and a position index, both reset by Clear.
 */
using UnityEngine;

public class NetBuffer
{
	public int m_PosIndex = 0;
	public byte[] m_Buffer;

	public NetBuffer()
	{
		m_Buffer = new byte[NetworkDefine.BufferSize];
	}

	public void Clear()
	{
		m_PosIndex = 0;
		for (int i = 0; i < m_Buffer.Length; i++)
		{
			m_Buffer[i] = 0;
		}
	}
}

/*
 * Callback that receives a player id string and a Texture2D passed as headTex.
 */
using UnityEngine;
public delegate void SocicalPlayerHeadLoadDelegate(string playerId, Texture2D headTex);

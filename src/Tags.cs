/*
 * Tag names kept as string constants, to be passed to CompareTag.
 */
using UnityEngine;

public class Tags
{
	public const string Player = "Player";
	public const string Jump = "Jump";
	public const string Terrain = "Terrain"; 
}

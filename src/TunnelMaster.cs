/*
 * Keeps a rolling run of three tunnel pieces, 200 units apart, around the player's z position. It
 * also holds front and back markers 200 units ahead of and behind the player.
 */
using UnityEngine;
using System.Collections.Generic;

public class TunnelMaster : MonoBehaviour {
	
	public static List<GameObject> tunnelPieces;
	public static GameObject tunnelFront; // in front of player, where tunnel is vanishing
	public static GameObject tunnelBack; // behind player
	public static Transform tunnelParent;
	
	public static int noTunnelPieces = 0;
	
	public static float nextZ = 200;

	// Use this for initialization
	void Start () {
		tunnelPieces = new List<GameObject>();
		// Static fields keep their values across a level reload, so nextZ is reset here.
		// noTunnelPieces is not reset, so piece names keep counting up.
		nextZ = 200;
		
		tunnelFront = GameObject.Find("tunnelFront");
		tunnelBack = GameObject.Find("tunnelBack");
		
		tunnelParent = GameObject.Find("tunnelParent").transform;
		
		addTunnelPiece(-200);
		addTunnelPiece(0);
		addTunnelPiece(200);
	}
	
	// Update is called once per frame
	void Update () {
		moveWithPlayer ();
		
		// Example: at playerZ 200, nextZ becomes 400, the piece at -200 is destroyed and a new one
		// is placed at 400, leaving pieces at 0, 200 and 400.
		if (gameMover.playerZ >= nextZ) {
			nextZ += 200;
			removeFirstTunnelPiece();
			addTunnelPiece(nextZ);
		}
	}
	
	void moveWithPlayer () {
		Vector3 temp = tunnelBack.transform.position; 
		temp.z = gameMover.playerZ-200;
		tunnelBack.transform.position = temp;
		
		temp = tunnelFront.transform.position; 
		temp.z = gameMover.playerZ+200;
		tunnelFront.transform.position = temp;
	}
	
	void addTunnelPiece (float zPos) {
		tunnelPieces.Add(Instantiate(Resources.Load("prefabs/tunnelPiece"),
				                     new Vector3(0f, 0f, zPos), 
				                     Quaternion.identity) as GameObject);
		tunnelPieces[tunnelPieces.Count-1].name = "tunnel_" + noTunnelPieces;
		tunnelPieces[tunnelPieces.Count-1].transform.parent = tunnelParent;
		noTunnelPieces ++;
	}
	
	void removeFirstTunnelPiece () {
		Destroy (tunnelPieces[0]);
		tunnelPieces.RemoveAt(0);
	}
}

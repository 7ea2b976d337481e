/*
 * Builds rows of prefab pieces along the tunnel walls that react to the music. Start reads the
 * layout, scale and count from VariablePasser and lays out rows of envCount pieces per side in two
 * bands. It gives each piece a hue, shown by pointing the piece's UVs at one cell of its texture.
 * Update then sets each piece's height from audioMaster.spectrum and drifts its hue every frame.
 * The envHues arrays run parallel to envPieces, index for index.
 */
using UnityEngine;
using System.Collections.Generic;

internal class envHandler : MonoBehaviour {
	private GameObject[][] envPieces;
	private float[][] envHues;
	
	private int envCount;
	private float scaleFactor;
	private EnvType envType;
    private float cubeW = 1.0f;
	
	private float hueShiftRate = 0.1f;
	private float hueChangePerEnv = 0.01f;
	
	private void Start () {
		envType = VariablePasser.envType;
		scaleFactor = VariablePasser.envScaleFactor;
		envCount = VariablePasser.envCount;
		
        // This spreads a row across about 100 units; for example, envCount 10 gives 10-unit
        // spacing.
        this.cubeW = 100 / (float)envCount;

		// centreAll gets eight rows (four sides times two bands), and bottomLR gets four (two
		// sides times two bands).
		if (envType == EnvType.none) {
		} else if (envType == EnvType.centreAll) {
			this.envPieces = new GameObject[8][];
			envHues = new float[8][];
		} else if (envType == EnvType.bottomLR) {
			this.envPieces = new GameObject[4][];
			envHues = new float[4][];
		} else {
			this.envPieces = new GameObject[8][];
			envHues = new float[8][];
		}
		
		float zPos;
		
		Vector3 currPos = new Vector3();
		Vector3 currRot = new Vector3();

		List<GameObject> tempEnvPieces = new List<GameObject>();
		List<float> tempEnvHues = new List<float>();
		
		// currHue is shared by every row, so hues rise by 0.01 per piece across the whole build.
		// With envCount 10 under centreAll, the 80 pieces span hues 0 to 0.79.
		float currHue = 0;
		
		if (envType == EnvType.none) {
		} else if (envType == EnvType.centreAll) {
			for (int i=0; this.envPieces.Length>i; i++) {
				// i % 4 picks the side: left and right at x = ±9.9, and bottom and top at y =
				// ±9.9, each with its own rotation.
				switch (i%4) {
				case 0:
					currPos.x = -9.9f;
					currPos.y = 0f;
			        currRot.Set(0, -90, 0);
					break;
				case 1:
					currPos.x = 9.9f;
					currPos.y = 0f;
			        currRot.Set(0, 90, 0);
					break;
				case 2:
					currPos.x = 0f;
					currPos.y = -9.9f;
			        currRot.Set(90, -90, 0);
					break;
				case 3:
					currPos.x = 0f;
					currPos.y = 9.9f;
			        currRot.Set(-90, -90, 0);
					break;
				default:
					break;
				}
				
				
				
				// Rows 0–3 sit around z + 50 and rows 4–7 around z + 150, giving two bands one
				// after the other.
				if (i>3) {
					zPos = transform.position.z+150f;
				} else {
					zPos = transform.position.z+50f;
				}
				
				tempEnvPieces.Clear();
				tempEnvHues.Clear();
				for (int k=0; k<this.envCount; k++) {
					// Pieces alternate outward from zPos: k = 0 sits at zPos, k = 1 at -cubeW, k =
					// 2 at +cubeW, k = 3 at -2·cubeW, and so on. Each odd k and the next even k
					// are mirror images, and Update drives them as one pair.
					if (k == 0)
						currPos.z = zPos+0f;
					else if (k%2 == 0)
						currPos.z = zPos+(this.cubeW*(k/2));
					else
						currPos.z = zPos-(this.cubeW*((k+1)/2));
					tempEnvPieces.Add(Instantiate(Resources.Load ("prefabs/envPiece"), currPos, Quaternion.Euler(currRot)) as GameObject);
	                tempEnvHues.Add (currHue);
					currHue += hueChangePerEnv;
                    tempEnvPieces[tempEnvPieces.Count-1].GetComponent<MeshFilter>().mesh.uv = getUVfromHue(tempEnvHues[tempEnvHues.Count-1]);

					tempEnvPieces[tempEnvPieces.Count-1].transform.parent = transform;
					tempEnvPieces[tempEnvPieces.Count-1].name = "env" + i + "." + k;
				}
	            // ToArray copies the reused lists, so clearing them for the next row leaves this
	            // row's arrays intact.
	            this.envPieces[i] = tempEnvPieces.ToArray();
				envHues[i] = tempEnvHues.ToArray();
			}
		} else if (envType == EnvType.bottomLR) {
			for (int i=0; this.envPieces.Length>i; i++) {
				// bottomLR keeps only the left and right walls, both at y = -10, with rows 0–1 in
				// the near band and rows 2–3 in the far one.
				switch (i%2) {
				case 0:
					currPos.x = -9.9f;
					currPos.y = -10f;
			        currRot.Set(0, -90, 0);
					break;
				case 1:
					currPos.x = 9.9f;
					currPos.y = -10f;
			        currRot.Set(0, 90, 0);
					break;
				default:
					break;
				}
				
				
				
				if (i>1) {
					zPos = transform.position.z+150f;
				} else {
					zPos = transform.position.z+50f;
				}
				
				tempEnvPieces.Clear();
				tempEnvHues.Clear();
				for (int k=0; k<this.envCount; k++) {
					if (k == 0)
						currPos.z = zPos+0f;
					else if (k%2 == 0)
						currPos.z = zPos+(this.cubeW*(k/2));
					else
						currPos.z = zPos-(this.cubeW*((k+1)/2));
					tempEnvPieces.Add(Instantiate(Resources.Load ("prefabs/envPiece"), currPos, Quaternion.Euler(currRot)) as GameObject);
	                tempEnvHues.Add (currHue);
					currHue += hueChangePerEnv;
                    tempEnvPieces[tempEnvPieces.Count-1].GetComponent<MeshFilter>().mesh.uv = getUVfromHue(tempEnvHues[tempEnvHues.Count-1]);

					tempEnvPieces[tempEnvPieces.Count-1].transform.parent = transform;
					tempEnvPieces[tempEnvPieces.Count-1].name = "env" + i + "." + k;
				}
	            this.envPieces[i] = tempEnvPieces.ToArray();
				envHues[i] = tempEnvHues.ToArray();
			}
		} else {
		}
	}
	
	// Update is called once per frame
	private void Update () {
		if (envType == EnvType.none) {
			return;
		} else if (envType == EnvType.centreAll) {
			Vector3 currScale = new Vector3();
		    currScale.x = this.cubeW;
		    currScale.z = 1;
			for (int i=0; i<envPieces.Length; i++) {
				// Stepping by 2 handles piece 0 alone and then each mirrored pair j-1, j together.
				for (int j=0; j<envPieces[i].Length; j+=2) {
					if (j == 0) {
						// Piece 0 follows spectrum bin 2, and its y scale is the square root of
						// that bin's magnitude times scaleFactor.
						currScale.y = Mathf.Sqrt(audioMaster.spectrum[2])*scaleFactor;
						envPieces[i][0].transform.localScale = currScale;
						// At 0.1 per second a hue runs a full cycle in 10 s and then wraps back
						// below 1.
						envHues[i][0] += Time.deltaTime*hueShiftRate;
						if (envHues[i][0] > 1f) {
							envHues[i][0] -= 1f;
						} else {}
						envPieces[i][0].GetComponent<MeshFilter>().mesh.uv = getUVfromHue(envHues[i][0]);
					} else {
						// Pair j takes bin j/2 + 2, so the two pieces one cubeW either side of the
						// centre share bin 3 and the next pair uses bin 4. Lower bins therefore
						// sit near the middle of the row.
						currScale.y = Mathf.Sqrt (audioMaster.spectrum[j/2 +2])*scaleFactor;
						
						envPieces[i][j].transform.localScale = envPieces[i][j-1].transform.localScale = currScale;
						
						envHues[i][j] += Time.deltaTime*hueShiftRate;
						if (envHues[i][j] > 1f) {
							envHues[i][j]--;
						} else {}
						envPieces[i][j  ].GetComponent<MeshFilter>().mesh.uv = getUVfromHue(envHues[i][j  ]);
						
						envHues[i][j-1] += Time.deltaTime*hueShiftRate;
						if (envHues[i][j-1] > 1f) {
							envHues[i][j-1]--;
						} else {}
						envPieces[i][j-1].GetComponent<MeshFilter>().mesh.uv = getUVfromHue(envHues[i][j-1]);
					}
				}
			}
		} else if (envType == EnvType.bottomLR) {
			Vector3 currScale = new Vector3();
			Vector3 currPos = new Vector3();
		    currScale.x = this.cubeW;
		    currScale.z = 1;
			for (int i=0; i<envPieces.Length; i++) {
				for (int j=0; j<envPieces[i].Length; j+=2) {
					if (j == 0) {
						currPos = envPieces[i][0].transform.position;
						// The centre sits at -10 plus half the y scale, so a scale of 4 puts it at
						// y = -8.
						currPos.y = -10f + (Mathf.Sqrt(audioMaster.spectrum[2])*scaleFactor)/2;
						envPieces[i][0].transform.position = currPos;
						
						currScale.y = Mathf.Sqrt(audioMaster.spectrum[2])*scaleFactor;
						envPieces[i][0].transform.localScale = currScale;
						
						envHues[i][0] += Time.deltaTime*hueShiftRate;
						if (envHues[i][0] > 1f) {
							envHues[i][0]--;
						} else {}
						envPieces[i][0].GetComponent<MeshFilter>().mesh.uv = getUVfromHue(envHues[i][0]);
						
						if (i == 0)
							Debug.Log(envHues[i][0]);
					} else {
						currScale.y = Mathf.Sqrt (audioMaster.spectrum[j/2 +2])*scaleFactor;
						
						envPieces[i][j].transform.localScale = envPieces[i][j-1].transform.localScale = currScale;
						
						// Unlike centreAll, both pieces of the pair are moved as well as rescaled,
						// using the same bin.
						currPos = envPieces[i][j].transform.position;
						currPos.y = -10f + (Mathf.Sqrt(audioMaster.spectrum[j/2 +2])*scaleFactor)/2;
						envPieces[i][j].transform.position = currPos;
						
						
						envHues[i][j] += Time.deltaTime*hueShiftRate;
						if (envHues[i][j] > 1f) {
							envHues[i][j]--;
						} else {}
						envPieces[i][j  ].GetComponent<MeshFilter>().mesh.uv = getUVfromHue(envHues[i][j  ]);
						
						currPos = envPieces[i][j-1].transform.position;
						currPos.y = -10f + (Mathf.Sqrt(audioMaster.spectrum[j/2 +2])*scaleFactor)/2;
						envPieces[i][j-1].transform.position = currPos;
						
						envHues[i][j-1] += Time.deltaTime*hueShiftRate;
						if (envHues[i][j-1] > 1f) {
							envHues[i][j-1]--;
						} else {}
						envPieces[i][j-1].GetComponent<MeshFilter>().mesh.uv = getUVfromHue(envHues[i][j-1]);
					}
				}
			}
		} else {
		}
	}

    /// <summary>
    /// Picks one 16-pixel cell of a 32×32 grid on a 512 texture, in UVs that run 0..1. For example,
    /// hue 0.5 gives row 16, col 0, with the bottom-left at (0, 0.5), and hue 0.51 gives col 10. The
    /// four corners must match the mesh's vertex count, or Unity rejects the assignment.
    /// </summary>
    private Vector2[] getUVfromHue (float hue) {
        float texSize = 512f;
        float noCols = 32f;
        float colSize = (texSize/noCols)/texSize;
        int row = (int) (hue * noCols);
        // col is the fractional part of hue × 32, split into 32 steps. row holds the coarse hue
        // and col the fine step within it.
        int col = (int) ((hue * noCols * noCols) % noCols);
        Vector2 botLeft = new Vector2(col*colSize, row*colSize);
        // Corners go top-left, bottom-left, bottom-right, top-right, and Mesh.uv assigns them to
        // vertices by index.
        return new Vector2[]{new Vector2(botLeft.x, botLeft.y+colSize),
            botLeft, new Vector2(botLeft.x+colSize, botLeft.y),
            new Vector2(botLeft.x+colSize, botLeft.y+colSize)};
    }
}

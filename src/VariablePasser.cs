/*
 * Holds gameplay tuning in static fields that the whole program shares. changeDebugSetting fills
 * every field from one preset, marks set, bumps envCount to an odd number, then calls
 * updateWithPrefs. updateWithPrefs lets stored PlayerPrefs values override the tilt limits and the
 * environment count and type. Start replaces customStageChances with four zeros, so it must run
 * before a preset is chosen or that preset's chances are lost.
 */
using UnityEngine;

/// <summary>
/// The fields are static, so every instance and every scene reads the same values; the component
/// itself only contributes Start.
/// </summary>
public class VariablePasser : MonoBehaviour {

	//~variables which get passed through via script (and are therefore DEBUG)
	public static bool set = false;

	public static float initialForwardSpeed;
	public static float forwardAcceleration;
	public static float maxForwardSpeed;
	public static float maxPlaneSpeed;
	
	public static float maxRoll;
	public static float maxPitch;

	public static int startStage;
	public static float startBrightness;
	
	//obstacles
	public static float obstaclesPerM;
	public static float obstacleAcceleration;
	public static float maxObsPerM;
	
	/// <summary>
	/// Each preset assigns exactly four entries: single-kind presets put 100 in one slot, while
	/// mixed spreads 100, 60, 10 and 5.
	/// </summary>
	public static int[] customStageChances;
	public static EnvType envType;
	public static float envScaleFactor;
	/// <summary>
	/// changeDebugSetting keeps this odd, and every value updateWithPrefs writes is odd too.
	/// </summary>
	public static int envCount;

	//debug data
	public static DebugSetting debugSetting = DebugSetting.legacy;

	// Use this for initialization
	void Start () {
		customStageChances = new int[] { 0, 0, 0, 0 };
	}
	
	/// <summary>
	/// Each listed preset writes every tuning field, not just the ones it changes, so nothing from
	/// an earlier preset survives a switch.
	/// </summary>
	public static void changeDebugSetting(DebugSetting newSetting) {
		debugSetting = newSetting;
		set = true;

		switch(debugSetting) {
		// Reached only by a value cast from outside the enum, since each named setting has its own
		// case; the fields then keep their previous values.
		default: break;

		case DebugSetting.legacy:
			//SPEED
			initialForwardSpeed = 10;
			forwardAcceleration = 1f;
			maxForwardSpeed = 80;
			maxPlaneSpeed = 40f;
			
			//TILT
			maxRoll = 25f;
			maxPitch = 25f;

			//STAGE & BRIGHTNESS
			startStage = 0;
			startBrightness = 0f;
			
			//OBSTACLES
			obstaclesPerM = 0.1f;
			obstacleAcceleration = 0.002f;
			maxObsPerM = 3f;
			customStageChances = new int[] { 0, 0, 0, 0 };
			
			//ENV
			envType = EnvType.bottomLR;
			envScaleFactor =  20f;
			envCount = 15;
			break;

		case DebugSetting.blocks:
			//SPEED
			initialForwardSpeed = 10;
			forwardAcceleration = 1f;
			maxForwardSpeed = 80;
			maxPlaneSpeed = 40f;
			
			//TILT
			maxRoll = 25f;
			maxPitch = 25f;
			
			//STAGE & BRIGHTNESS
			startStage = 5;
			startBrightness = 0f;
			
			//OBSTACLES
			obstaclesPerM = 0.1f;
			obstacleAcceleration = 0.003f;
			maxObsPerM = 3f;
			customStageChances = new int[] { 100, 0, 0, 0 };
			
			//ENV
			envType = EnvType.bottomLR;
			envScaleFactor =  20f;
			envCount = 15;
			break;

		case DebugSetting.lasers:
			//SPEED
			initialForwardSpeed = 10;
			forwardAcceleration = 1f;
			maxForwardSpeed = 80;
			maxPlaneSpeed = 40f;
			
			//TILT
			maxRoll = 25f;
			maxPitch = 25f;
			
			//STAGE & BRIGHTNESS
			startStage = 5;
			startBrightness = 0f;
			
			//OBSTACLES
			obstaclesPerM = 0.1f;
			obstacleAcceleration = 0.002f;
			maxObsPerM = 3f;
			customStageChances = new int[] { 0, 100, 0, 0 };
			
			//ENV
			envType = EnvType.bottomLR;
			envScaleFactor =  20f;
			envCount = 15;
			break;

		case DebugSetting.spinners:
			//SPEED
			initialForwardSpeed = 10;
			forwardAcceleration = 1f;
			maxForwardSpeed = 80;
			maxPlaneSpeed = 40f;
			
			//TILT
			maxRoll = 25f;
			maxPitch = 25f;
			
			//STAGE & BRIGHTNESS
			startStage = 5;
			startBrightness = 0f;
			
			//OBSTACLES
			obstaclesPerM = 0.1f;
			obstacleAcceleration = 0.002f;
			maxObsPerM = 3f;
			customStageChances = new int[] { 0, 0, 100, 0 };
			
			//ENV
			envType = EnvType.bottomLR;
			envScaleFactor =  20f;
			envCount = 15;
			break;

		case DebugSetting.corners:
			//SPEED
			initialForwardSpeed = 10;
			forwardAcceleration = 1f;
			maxForwardSpeed = 80;
			maxPlaneSpeed = 40f;
			
			//TILT
			maxRoll = 25f;
			maxPitch = 25f;
			
			//STAGE & BRIGHTNESS
			startStage = 5;
			startBrightness = 0f;
			
			//OBSTACLES
			obstaclesPerM = 0.1f;
			obstacleAcceleration = 0.002f;
			maxObsPerM = 3f;
			customStageChances = new int[] { 0, 0, 0, 100 };
			
			//ENV
			envType = EnvType.bottomLR;
			envScaleFactor =  20f;
			envCount = 15;
			break;

		case DebugSetting.mixed:
			//SPEED
			initialForwardSpeed = 10;
			forwardAcceleration = 1f;
			maxForwardSpeed = 80;
			maxPlaneSpeed = 40f;
			
			//TILT
			maxRoll = 25f;
			maxPitch = 25f;
			
			//STAGE & BRIGHTNESS
			startStage = 5;
			startBrightness = 0f;
			
			//OBSTACLES
			obstaclesPerM = 0.1f;
			obstacleAcceleration = 0.002f;
			maxObsPerM = 3f;
			customStageChances = new int[] { 100, 60, 10, 5 };
			
			//ENV
			envType = EnvType.bottomLR;
			envScaleFactor =  20f;
			envCount = 15;
			break;

		case DebugSetting.peaceful:
			//SPEED
			initialForwardSpeed = 10;
			forwardAcceleration = 1f;
			maxForwardSpeed = 80;
			maxPlaneSpeed = 40f;
			
			//TILT
			maxRoll = 25f;
			maxPitch = 25f;
			
			//STAGE & BRIGHTNESS
			startStage = 5;
			startBrightness = 0f;
			
			//OBSTACLES
			obstaclesPerM = 0.1f;
			obstacleAcceleration = 0.002f;
			maxObsPerM = 3f;
			customStageChances = new int[] { 0, 0, 0, 0 };
			
			//ENV
			envType = EnvType.centreAll;
			envScaleFactor =  20f;
			envCount = 15;
			break;

		// Uses slower, lower-capped speeds, sets all obstacle rates to zero and raises the
		// environment count to 25.
		case DebugSetting.demo:
			//SPEED
			initialForwardSpeed = 10;
			forwardAcceleration = 0.5f;
			maxForwardSpeed = 50;
			maxPlaneSpeed = 20f;
			
			//TILT
			maxRoll = 25f;
			maxPitch = 25f;
			
			//STAGE & BRIGHTNESS
			startStage = 0;
			startBrightness = 0.0f;
			
			//OBSTACLES
			obstaclesPerM = 0f;
			obstacleAcceleration = 0f;
			maxObsPerM = 0f;
			customStageChances = new int[] { 0, 0, 0, 0 };
			
			//ENV
			envType = EnvType.centreAll;
			envScaleFactor =  20f;
			envCount = 25;
			break;
		}

		// Raises an even count by one, so 14 becomes 15; every preset here already gives 15 or 25,
		// so only an odd result passes on.
		if(envCount %2 != 1)
			envCount++;
		
		// Runs after the preset so that a saved player choice wins over the preset's tilt and
		// environment values.
		updateWithPrefs();
	}

	#region pref updates

	/// <summary>
	/// A missing key returns -1, which leaves the current value untouched, so this can also be
	/// called on its own to refresh from saved settings.
	/// </summary>
	public static void updateWithPrefs() {
		//~SENSITIVITY
		int pref = PlayerPrefs.GetInt("sensitivity", -1);
		if(pref != -1) {
			// Higher settings give smaller angle limits: 0 gives 45 and 4 gives 5, and any other
			// stored value falls back to 25.
			switch(pref) {
			case 0:
				maxRoll = maxPitch = 45f;
				break;
				
			case 1:
				maxRoll = maxPitch = 35f;
				break;
				
			case 2:
				maxRoll = maxPitch = 25f;
				break;
				
			case 3:
				maxRoll = maxPitch = 15f;
				break;
				
			case 4:
				maxRoll = maxPitch = 5f;
				break;

			default:
				maxRoll = maxPitch = 25f;
				break;
			}
		}

		//~ENV
		pref = PlayerPrefs.GetInt("envCount", -1);
		if(pref != -1) {
			// A stored 0, or any value outside 0 to 4, means a count of 1 with EnvType.none; 1 to
			// 4 give 5, 15, 25 or 35 with bottomLR.
			switch(pref) {
			case 0:
				envCount = 1;
				envType = EnvType.none;
				break;
				
			case 1:
				envCount = 5;
				envType = EnvType.bottomLR;
				break;
				
			case 2:
				envCount = 15;
				envType = EnvType.bottomLR;
				break;
				
			case 3:
				envCount = 25;
				envType = EnvType.bottomLR;
				break;
				
			case 4:
				envCount = 35;
				envType = EnvType.bottomLR;
				break;
			
			default:
				envCount = 1;
				envType = EnvType.none;
				break;
			}
		}
	}
	#endregion
}

#region enums

public enum EnvType { none, centreAll, bottomLR }
/// <summary>
/// Each DebugSetting member has its own case in changeDebugSetting.
/// </summary>
public enum DebugSetting { legacy, blocks, lasers, spinners, corners, mixed, peaceful, demo }

#endregion

/*
 * Holds a shared integer counter and a set of fixed string names that other code reads through the
 * class name. Everything is static, so one copy serves the whole program, and there are no
 * methods, so no call order is needed. The arrays turn a zero-based index into a numbered name.
 */
using UnityEngine;

/// <summary>
/// Inherits MonoBehaviour but has no instance members, so reading these values needs no attached
/// component.
/// </summary>
public class MyGamePrefs : MonoBehaviour {
	
	/// <summary>
	/// One shared value for the whole program that any code can change; it starts at zero.
	/// </summary>
	public static int LevelCompletCount;

	//Guns Prefss
	public static string SelectedLevel = "SelectedLevelA";
	public static string SelectedGun = "SelectedGunA";
	public static string SelectedGunType = "SelectedGunTypeA";
	public static string TotalCash = "TotalCashA";
	public static string TotalBadge = "TotalBadgeB";
	public static string TotalGrenades = "TotalGrenadesA";
	public static string TotalFireBottles = "TotalFireBottlesA";
	public static string TotalMedKit = "TotalMedKitC";
	public static string HelpInLevel = "HelpInLevelA";
	public static string UnlockedLevels = "UnlockedLevels";
	public static string EnergyTime = "EnergyTimeA";//Store Player energy time as string
	public static string PlayerEnergy = "PlayerEnergyA";//Store players energy
	public static string PreviousBonus = "PreviousBonusA";
	public static string BonusTaken = "BonusTakenA";

	/// <summary>
	/// Index i holds the name ending in i+1: index 0 gives "UnlckGuns_Sniper1", index 9 gives
	/// "UnlckGuns_Sniper10", and index 10 throws IndexOutOfRangeException.
	/// </summary>
	public static string[] UnlckGuns_Sniper = new string[]{
			 "UnlckGuns_Sniper1","UnlckGuns_Sniper2","UnlckGuns_Sniper3","UnlckGuns_Sniper4","UnlckGuns_Sniper5",
			 "UnlckGuns_Sniper6","UnlckGuns_Sniper7","UnlckGuns_Sniper8","UnlckGuns_Sniper9","UnlckGuns_Sniper10"};

	public static string[] UnlckGuns_Assaults = new string[]{
			 "UnlckGuns_Assaults1","UnlckGuns_Assaults2","UnlckGuns_Assaults3","UnlckGuns_Assaults4","UnlckGuns_Assaults5",
			 "UnlckGuns_Assaults6","UnlckGuns_Assaults7","UnlckGuns_Assaults8","UnlckGuns_Assaults9","UnlckGuns_Assaults10"};
	
	/// <summary>
	/// Has 50 entries: StarCount[0] is "StarCount1" and StarCount[49] is "StarCount50", so only
	/// indices 0 to 49 are valid.
	/// </summary>
	public static string[] StarCount = new string[]{
			 "StarCount1","StarCount2","StarCount3","StarCount4","StarCount5",
			 "StarCount6","StarCount7","StarCount8","StarCount9","StarCount10",
			 "StarCount11","StarCount12","StarCount13","StarCount14","StarCount15",
			 "StarCount16","StarCount17","StarCount18","StarCount19","StarCount20",
			 "StarCount21","StarCount22","StarCount23","StarCount24","StarCount25",
			 "StarCount26","StarCount27","StarCount28","StarCount29","StarCount30",
			 "StarCount31","StarCount32","StarCount33","StarCount34","StarCount35",
			 "StarCount36","StarCount37","StarCount38","StarCount39","StarCount40",
			 "StarCount41","StarCount42","StarCount43","StarCount44","StarCount45",
			 "StarCount46","StarCount47","StarCount48","StarCount49","StarCount50",
	};
	public static string Is_Rated = "Is_RatedA";
	public static string Is_Shared = "Is_SharedB";
	public static string Is_RewardShared =  "Is_RewardSharedC";
	public static string Is_NeedHelp = "Is_NeedHelpS";
	public static string LastDayTime = "LastDayTimeA";
	public static string IntroNeed = "IntroNeedA";
	
}

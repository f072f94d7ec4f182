/*
 * Shared enumerations for player state, score flags, angle bands, closet panels, cosmetics,
 * screens, pets and ticket purchases. Some of them index arrays elsewhere, so their member order
 * matters.
 */
using UnityEngine;

public enum PlayerStateEnum {
	IDDLE,
	MOVING,
	STUN,
	SNOWBALL,
	DEATH
}

/// <summary>
/// Declared order is the rank ScoreFlags climbs and the index into its and FinalScore's flags
/// sprite arrays, so GREEN must stay 0 and BLACK 3.
/// </summary>
public enum FlagEnum {
	GREEN,
	BLUE,
	RED,
	BLACK
}



public enum AngleEnum {
	ANGLE_LESS_85,
	ANGLE_LESS_85_80,
	ANGLE_LESS_80_75,
	ANGLE_LESS_75_70,
	ANGLE_LESS_70_65,
	ANGLE_LESS_65_60,
	ANGLE_LESS_60_50,
	ANGLE_LESS_50_40,
	ANGLE_LESS_40_35,
	ANGLE_LESS_35_10,
	ANGLE_10_10,
	ANGLE_PLUS_35_10,
	ANGLE_PLUS_40_35,
	ANGLE_PLUS_50_40,
	ANGLE_PLUS_60_50,
	ANGLE_PLUS_65_60,
	ANGLE_PLUS_70_65,
	ANGLE_PLUS_75_70,
	ANGLE_PLUS_80_75,
	ANGLE_PLUS_85_80,
	ANGLE_PLUS_85
}

public enum ClosetPanels
{
	CHARACTER,
	PETS
}

public enum ClosetSelections
{
	SKINS,
	HATS,
	TRAILRENDERS,
	PETS
}

public enum ButtonState
{
	SKINBUTTONON,
	SKINBUTTONOFF,
	HATBUTTONON,
	HATBUTTONOFF,
	TRAILBUTTONON,
	TRAILBUTTONOFF
}

/// <summary>
/// Each value is a row index into Wardrobe._wardrobe, whose 11 rows match these 11 members; a new
/// member needs a larger array.
/// </summary>
public enum ItemsEnum
{
	EMPTY,
	BLUEFLATHAT,
	BLUELINESHAT,
	REDFLATHAT,
	REDLINESHAT,
	ORANGELINESHAT,
	GREYFLATHAT,
	GREENLINESHAT,
	GREENFLATHAT,
	BLACKLINESHAT,
	BLACKHAT
}

public enum ScreenEnum
{
	MENU_PRINCIPAL,
	PAUSA,
	POPUP,
	PUNTUATION,
	GAME,
	CLOSET,
	PACHINKO,
	POWERUP,
	PACHINKO_LOBBY
}

/// <summary>
/// Values index rows of Wardrobe._skinswardrobe, sized 21 to match these 21 members.
/// </summary>
public enum SkinsEnum
{
	BASESKIN,
	SOFTBLUESKIN,
	SOFTPINKSKIN,
	REDSKIN,
	BROWNSKIN,
	GREENSKIN,
	SOFTBROWNSKIN,
	BLACKSCREEN,
	ORANGESKIN,
	BLUESKIN,
	PINKSKIN,
	BUFANDAPRUEBA,
	BUFANDALINK,
	BUFANDAJOURNEY,
	BUFANDATSUBAKI,
	BUFANDARIKKU,
	BUFANDAMIKASA,
	BUFANDADORAEMON,
	BUFANDASAITAMA,
	BUFANDADONATELLO,
	BUFANDAARTORIAS
}

public enum PetsEnum
{
	/// <summary>
	/// EMPTY is -1 so SHIELDPET starts at 0 and LENGTH equals the count of real pets, 2.
	/// </summary>
	EMPTY = -1,
	SHIELDPET,
	PICKCOINSPET,
	LENGTH
}

public enum ShieldPetEnum
{
	AXE,
	CHAINSAW,
	LENGTH
}

public enum PickCoinsPetEnum
{
	MAGNEMITE,
	MAGNETON,
	LENGTH
}


public enum TypeOfBuy
{
	ONETICKET,
	FIVETICKETS,
	FIFTEENTICKETS,
	FIFTYTICKETS
}

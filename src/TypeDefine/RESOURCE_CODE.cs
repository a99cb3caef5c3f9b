/*
 * Defines an int-backed code type that acts like an enum with a fixed set of named values but can
 * hold any int, and converts those values to and from names and XML text. Three static tables
 * describe the named values: a name-to-value dictionary used by TryParse, ReadXml and ENUM_MAX; an
 * array of the defined values returned by GetValues and mapped by GetStringValues; and a name
 * array indexed by value, read by ToString and GetKeys. Initialize swaps all three for tables
 * built from a caller's name array, in which each name's index becomes its value. Equality,
 * hashing and both implicit conversions look only at the wrapped int, so names play no part in
 * comparisons.
 */
using System;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TypeDefine
{
  /// <summary>
  /// Serializable lets binary serialization store the single public int field, while
  /// IXmlSerializable routes XML serialization through WriteXml, ReadXml and GetSchema below, so
  /// the value appears as the bare text of its element rather than as a child element. Because this
  /// is a struct, assignment copies the wrapped int, and the default value of any field, local or
  /// array element of this type wraps 0, which is the NONE code.
  /// </summary>
  [Serializable]
  public struct RESOURCE_CODE : IXmlSerializable
  {
      /// <summary>
      /// Value 0 is what default(RESOURCE_CODE), a fresh array element of this type and a failed
      /// TryParse all produce, so a variable holding NONE cannot by itself tell a real NONE apart
      /// from an unset or unparsed code; callers of TryParse must check its return value instead.
      /// </summary>
      public const int NONE = 0;
      public const int ACTION_DATA = 1;
      public const int ADAM_3RD = 2;
      public const int ADAM_1ST = 3;
      public const int ADAM_INVEN = 4;
      /// <summary>
      /// Values 5, 6 and 7 have no constant here. ms_nameList holds null at those three indices, so
      /// ToString on such a value falls back to its digits, for example 5 gives "5", and GetKeys
      /// and GetValues leave all three out of their results.
      /// </summary>
      public const int AK47_3RD = 8;
      public const int AK47_1ST = 9;
      public const int M4A1_3RD = 10;
      public const int M4A1_1ST = 11;
      public const int AWP_3RD = 12;
      public const int AWP_1ST = 13;
      public const int KRISS_VECTOR_3RD = 14;
      public const int KRISS_VECTOR_1ST = 15;
      public const int DOUBLE_BARREL_3RD = 16;
      public const int DOUBLE_BARREL_1ST = 17;
      /// <summary>
      /// Value 18 is skipped. Its slot in ms_nameList is null, which keeps every later name at the
      /// index equal to its value; removing that null would shift this and all following names down
      /// by one.
      /// </summary>
      public const int BARRIER_FIELD = 19;
      public const int EFF_DEVASTATOR_BUFF = 20;
      public const int EFF_AVOID_TRAIL = 21;
      /// <summary>
      /// Values 22 through 35, fourteen codes in all, have no constant. ms_nameList fills that run
      /// with fourteen nulls so that index 36 still lands on this name and index 37 on the next
      /// one.
      /// </summary>
      public const int EFF_GODMODE_BLUE = 36;
      public const int EFF_GODMODE_RED = 37;
      /// <summary>
      /// Values 38 and 39 are unassigned. From this pair on, the _1ST member takes the lower value
      /// and _3RD the higher one, the reverse of the pairs above (2 and 3, 8 and 9), so the step
      /// from a _3RD code to its _1ST partner is +1 in some pairs and -1 in others and cannot be
      /// computed with one fixed offset.
      /// </summary>
      public const int KSG15_1ST = 40;
      public const int KSG15_3RD = 41;
      public const int EFF_STUN_BUFF = 42;
      /// <summary>
      /// These five names use mixed case. TryParse and ReadXml look names up in a dictionary built
      /// with the default string comparer, which is case-sensitive, so "MAIN_BGM" fails TryParse,
      /// and in ReadXml it falls through to the number parser and throws FormatException.
      /// </summary>
      public const int Main_BGM = 43;
      public const int Control_BGM = 44;
      public const int Overtime_BGM = 45;
      public const int Result_Victory_BGM = 46;
      public const int Result_Defeat_BGM = 47;
      public const int KELTEC_RFB_1ST = 48;
      public const int KELTEC_RFB_3RD = 49;
      public const int SAR21_1ST = 50;
      public const int SAR21_3RD = 51;
      public const int HEAL_SHIELD = 52;
      /// <summary>
      /// Value 52 sits between two weapon pairs, so the pair 48 and 49 is followed by the pair 50
      /// and 51, then a lone code at 52, then the pair 53 and 54; pairs are not aligned to even
      /// values across this range.
      /// </summary>
      public const int CZ805_1ST = 53;
      public const int CZ805_3RD = 54;
      /// <summary>
      /// Ten consecutive codes, 55 through 64, numbered 01 to 10 in order, so the code for number n
      /// is 54 + n; for example n = 7 gives 54 + 7 = 61, matching the constant two lines below 59.
      /// </summary>
      public const int Bullet_01_SOUND = 55;
      public const int Bullet_02_SOUND = 56;
      public const int Bullet_03_SOUND = 57;
      public const int Bullet_04_SOUND = 58;
      public const int Bullet_05_SOUND = 59;
      public const int Bullet_06_SOUND = 60;
      public const int Bullet_07_SOUND = 61;
      public const int Bullet_08_SOUND = 62;
      public const int Bullet_09_SOUND = 63;
      public const int Bullet_10_SOUND = 64;
      public const int EFF_FLASHBANG = 65;
      public const int EFF_TELEPORT_AFTER = 66;
      public const int EFF_TELEPORT_BEFORE = 67;
      public const int ADAM_CARD = 68;
      /// <summary>
      /// Value 69 has no constant; its null slot in ms_nameList makes ToString on 69 return "69".
      /// The twelve codes from here to 81 have matching entries in the _ICON block starting at 94,
      /// each icon at card + 24, for example 70 + 24 = 94 and 81 + 24 = 105.
      /// </summary>
      public const int BULLETSHIELD_CARD = 70;
      public const int DEVASTATOR_CARD = 71;
      public const int EVASION_CARD = 72;
      public const int FRAGGRENADE_CARD = 73;
      public const int GRAVITYGRENADE_CARD = 74;
      public const int HEALSHIELD_CARD = 75;
      public const int KNOCKBACKGRENADE_CARD = 76;
      public const int SLOWGRENADE_CARD = 77;
      public const int SMARTTHUMB_CARD = 78;
      public const int STUNGRENADE_CARD = 79;
      public const int TELEPORTGRENADE_CARD = 80;
      public const int UAV_CARD = 81;
      /// <summary>
      /// Three numbered variants per prefix follow in runs of three consecutive values, 82 to 84,
      /// 85 to 87, 88 to 90 and 91 to 93, so within one prefix the variant _S0k is the run's first
      /// value plus k - 1.
      /// </summary>
      public const int CZ805_S01_CARD = 82;
      public const int CZ805_S02_CARD = 83;
      public const int CZ805_S03_CARD = 84;
      public const int M4_S01_CARD = 85;
      public const int M4_S02_CARD = 86;
      public const int M4_S03_CARD = 87;
      public const int RFB_S01_CARD = 88;
      public const int RFB_S02_CARD = 89;
      public const int RFB_S03_CARD = 90;
      public const int SAR21_S01_CARD = 91;
      public const int SAR21_S02_CARD = 92;
      public const int SAR21_S03_CARD = 93;
      /// <summary>
      /// The first twelve icons here mirror the card block at 70 to 81 with a fixed offset of 24;
      /// the two icons at 106 and 107 have no card in that block, and their cards come right after
      /// them at 108 and 109, so the +24 rule stops at 105.
      /// </summary>
      public const int BULLETSHIELD_ICON = 94;
      public const int DEVASTATOR_ICON = 95;
      public const int EVASION_ICON = 96;
      public const int FRAGGRENADE_ICON = 97;
      public const int GRAVITYGRENADE_ICON = 98;
      public const int HEALSHIELD_ICON = 99;
      public const int KNOCKBACKGRENADE_ICON = 100;
      public const int SLOWGRENADE_ICON = 101;
      public const int SMARTTHUMB_ICON = 102;
      public const int STUNGRENADE_ICON = 103;
      public const int TELEPORTGRENADE_ICON = 104;
      public const int UAV_ICON = 105;
      public const int BIOTICWAVE_ICON = 106;
      public const int FLASHBANG_ICON = 107;
      public const int BIOTICWAVE_CARD = 108;
      public const int FLASHBANG_CARD = 109;
      public const int AK47_S01_CARD = 110;
      public const int AWP_S01_CARD = 111;
      public const int KRISSVECTOR_S01_CARD = 112;
      public const int DOUBLEBARREL_S01_CARD = 113;
      public const int EFF_COMMON_HEAL = 114;
      public const int CZ805_3RD_INVEN = 115;
      public const int M4A1_3RD_INVEN = 116;
      public const int Hit_Success_Head = 117;
      public const int Hit_Success_Body = 118;
      public const int EFF_STUN_GRENADE = 119;
      public const int EFF_DEVASTATOR = 120;
      public const int EFF_UAV = 121;
      public const int EFF_GRAVITY_GRENADE = 122;
      public const int EFF_SLOW_GRENADE = 123;
      public const int EFF_KNOCKBACK_GRENADE = 124;
      public const int EFF_TELEPORT_GRENADE = 125;
      public const int EFF_BIOTIC_WAVE = 126;
      /// <summary>
      /// Values 127, 128 and 129 are unassigned and stored as null in ms_nameList, so ToString
      /// prints their digits and GetKeys skips them.
      /// </summary>
      public const int EFF_TELEPORT_TARGET = 130;
      public const int HEALTURRET_ICON = 131;
      public const int GEARTURRET_ICON = 132;
      public const int TURRET_ICON = 133;
      public const int IMMUNITYFIELD_ICON = 134;
      public const int EMP_ICON = 135;
      public const int AED_ICON = 136;
      /// <summary>
      /// The six icons at 131 to 136 and the six cards at 137 to 142 are in the same order, so each
      /// card is its icon plus 6, for example 136 + 6 = 142 for the last pair.
      /// </summary>
      public const int HEALTURRET_CARD = 137;
      public const int GEARTURRET_CARD = 138;
      public const int TURRET_CARD = 139;
      public const int IMMUNITYFIELD_CARD = 140;
      public const int EMP_CARD = 141;
      public const int AED_CARD = 142;
      public const int EFF_HUD_DEATH = 143;
      public const int EFF_HUD_GODMODE = 144;
      public const int EFF_HUD_GRENADE = 145;
      public const int EFF_HUD_KILLMARKS = 146;
      /// <summary>
      /// Value 147 is skipped between the previous constant and this one; it has a null slot in
      /// ms_nameList like every other gap.
      /// </summary>
      public const int EFF_HUD_OVER_HEAL = 148;
      public const int EFF_HUD_FLASHBANG1 = 149;
      public const int EFF_HUD_FLASHBANG2 = 150;
      public const int EFF_HUD_FLASHBANG3 = 151;
      public const int TURRET = 152;
      public const int TURRET_HEAL = 153;
      public const int TURRET_GEAR = 154;
      public const int EFF_HUD_SHIELD_HEAL = 155;
      public const int SLOW_OBJECT = 156;
      public const int EFF_HUD_KNOCKBACK = 157;
      public const int GRAVITY_OBJECT = 158;
      public const int EFF_HIT_KNOCKBACK = 159;
      public const int EFF_STATE_SHOCK = 160;
      public const int EFF_HUD_SHOCK = 161;
      public const int SOUND_CLIP_EVENT_DATA = 162;
      /// <summary>
      /// The lobby codes alternate between the two kinds: the _CHARACTER_n codes take the odd
      /// values 163, 165 and 167 and each _WEAPON_n code is one above its partner, so for slot n
      /// the character is 161 + 2n and the weapon 162 + 2n; n = 2 gives 165 and 166.
      /// </summary>
      public const int LOBBY_CHARACTER_1 = 163;
      public const int LOBBY_WEAPON_1 = 164;
      public const int LOBBY_CHARACTER_2 = 165;
      public const int LOBBY_WEAPON_2 = 166;
      public const int LOBBY_CHARACTER_3 = 167;
      public const int LOBBY_WEAPON_3 = 168;
      public const int IMMUNITY_FIELD = 169;
      public const int EFF_HUD_IMMUNITY = 170;
      /// <summary>
      /// Values 171 and 172 are unassigned. The small clan icons put DEFAULT at 173 and each
      /// numbered icon _S_n at 173 + n, so _S_01 is 174 and _S_50 is 223, with no gap before the
      /// large set.
      /// </summary>
      public const int ICON_CLAN_S_DEFAULT = 173;
      public const int ICON_CLAN_S_01 = 174;
      public const int ICON_CLAN_S_02 = 175;
      public const int ICON_CLAN_S_03 = 176;
      public const int ICON_CLAN_S_04 = 177;
      public const int ICON_CLAN_S_05 = 178;
      public const int ICON_CLAN_S_06 = 179;
      public const int ICON_CLAN_S_07 = 180;
      public const int ICON_CLAN_S_08 = 181;
      public const int ICON_CLAN_S_09 = 182;
      public const int ICON_CLAN_S_10 = 183;
      public const int ICON_CLAN_S_11 = 184;
      public const int ICON_CLAN_S_12 = 185;
      public const int ICON_CLAN_S_13 = 186;
      public const int ICON_CLAN_S_14 = 187;
      public const int ICON_CLAN_S_15 = 188;
      public const int ICON_CLAN_S_16 = 189;
      public const int ICON_CLAN_S_17 = 190;
      public const int ICON_CLAN_S_18 = 191;
      public const int ICON_CLAN_S_19 = 192;
      public const int ICON_CLAN_S_20 = 193;
      public const int ICON_CLAN_S_21 = 194;
      public const int ICON_CLAN_S_22 = 195;
      public const int ICON_CLAN_S_23 = 196;
      public const int ICON_CLAN_S_24 = 197;
      public const int ICON_CLAN_S_25 = 198;
      public const int ICON_CLAN_S_26 = 199;
      public const int ICON_CLAN_S_27 = 200;
      public const int ICON_CLAN_S_28 = 201;
      public const int ICON_CLAN_S_29 = 202;
      public const int ICON_CLAN_S_30 = 203;
      public const int ICON_CLAN_S_31 = 204;
      public const int ICON_CLAN_S_32 = 205;
      public const int ICON_CLAN_S_33 = 206;
      public const int ICON_CLAN_S_34 = 207;
      public const int ICON_CLAN_S_35 = 208;
      public const int ICON_CLAN_S_36 = 209;
      public const int ICON_CLAN_S_37 = 210;
      public const int ICON_CLAN_S_38 = 211;
      public const int ICON_CLAN_S_39 = 212;
      public const int ICON_CLAN_S_40 = 213;
      public const int ICON_CLAN_S_41 = 214;
      public const int ICON_CLAN_S_42 = 215;
      public const int ICON_CLAN_S_43 = 216;
      public const int ICON_CLAN_S_44 = 217;
      public const int ICON_CLAN_S_45 = 218;
      public const int ICON_CLAN_S_46 = 219;
      public const int ICON_CLAN_S_47 = 220;
      public const int ICON_CLAN_S_48 = 221;
      public const int ICON_CLAN_S_49 = 222;
      public const int ICON_CLAN_S_50 = 223;
      /// <summary>
      /// The large clan icons start directly after the small ones and follow the same layout with
      /// DEFAULT at 224 and _B_n at 224 + n, so _B_01 is 225 and _B_50 is 274.
      /// </summary>
      public const int ICON_CLAN_B_DEFAULT = 224;
      public const int ICON_CLAN_B_01 = 225;
      public const int ICON_CLAN_B_02 = 226;
      public const int ICON_CLAN_B_03 = 227;
      public const int ICON_CLAN_B_04 = 228;
      public const int ICON_CLAN_B_05 = 229;
      public const int ICON_CLAN_B_06 = 230;
      public const int ICON_CLAN_B_07 = 231;
      public const int ICON_CLAN_B_08 = 232;
      public const int ICON_CLAN_B_09 = 233;
      public const int ICON_CLAN_B_10 = 234;
      public const int ICON_CLAN_B_11 = 235;
      public const int ICON_CLAN_B_12 = 236;
      public const int ICON_CLAN_B_13 = 237;
      public const int ICON_CLAN_B_14 = 238;
      public const int ICON_CLAN_B_15 = 239;
      public const int ICON_CLAN_B_16 = 240;
      public const int ICON_CLAN_B_17 = 241;
      public const int ICON_CLAN_B_18 = 242;
      public const int ICON_CLAN_B_19 = 243;
      public const int ICON_CLAN_B_20 = 244;
      public const int ICON_CLAN_B_21 = 245;
      public const int ICON_CLAN_B_22 = 246;
      public const int ICON_CLAN_B_23 = 247;
      public const int ICON_CLAN_B_24 = 248;
      public const int ICON_CLAN_B_25 = 249;
      public const int ICON_CLAN_B_26 = 250;
      public const int ICON_CLAN_B_27 = 251;
      public const int ICON_CLAN_B_28 = 252;
      public const int ICON_CLAN_B_29 = 253;
      public const int ICON_CLAN_B_30 = 254;
      public const int ICON_CLAN_B_31 = 255;
      public const int ICON_CLAN_B_32 = 256;
      public const int ICON_CLAN_B_33 = 257;
      public const int ICON_CLAN_B_34 = 258;
      public const int ICON_CLAN_B_35 = 259;
      public const int ICON_CLAN_B_36 = 260;
      public const int ICON_CLAN_B_37 = 261;
      public const int ICON_CLAN_B_38 = 262;
      public const int ICON_CLAN_B_39 = 263;
      public const int ICON_CLAN_B_40 = 264;
      public const int ICON_CLAN_B_41 = 265;
      public const int ICON_CLAN_B_42 = 266;
      public const int ICON_CLAN_B_43 = 267;
      public const int ICON_CLAN_B_44 = 268;
      public const int ICON_CLAN_B_45 = 269;
      public const int ICON_CLAN_B_46 = 270;
      public const int ICON_CLAN_B_47 = 271;
      public const int ICON_CLAN_B_48 = 272;
      public const int ICON_CLAN_B_49 = 273;
      public const int ICON_CLAN_B_50 = 274;
      /// <summary>
      /// Value 275 is unassigned. The small profile icons have no DEFAULT entry, so _S_n sits at
      /// 275 + n: _S_01 is 276 and _S_50 is 325.
      /// </summary>
      public const int ICON_PROFILE_S_01 = 276;
      public const int ICON_PROFILE_S_02 = 277;
      public const int ICON_PROFILE_S_03 = 278;
      public const int ICON_PROFILE_S_04 = 279;
      public const int ICON_PROFILE_S_05 = 280;
      public const int ICON_PROFILE_S_06 = 281;
      public const int ICON_PROFILE_S_07 = 282;
      public const int ICON_PROFILE_S_08 = 283;
      public const int ICON_PROFILE_S_09 = 284;
      public const int ICON_PROFILE_S_10 = 285;
      public const int ICON_PROFILE_S_11 = 286;
      public const int ICON_PROFILE_S_12 = 287;
      public const int ICON_PROFILE_S_13 = 288;
      public const int ICON_PROFILE_S_14 = 289;
      public const int ICON_PROFILE_S_15 = 290;
      public const int ICON_PROFILE_S_16 = 291;
      public const int ICON_PROFILE_S_17 = 292;
      public const int ICON_PROFILE_S_18 = 293;
      public const int ICON_PROFILE_S_19 = 294;
      public const int ICON_PROFILE_S_20 = 295;
      public const int ICON_PROFILE_S_21 = 296;
      public const int ICON_PROFILE_S_22 = 297;
      public const int ICON_PROFILE_S_23 = 298;
      public const int ICON_PROFILE_S_24 = 299;
      public const int ICON_PROFILE_S_25 = 300;
      public const int ICON_PROFILE_S_26 = 301;
      public const int ICON_PROFILE_S_27 = 302;
      public const int ICON_PROFILE_S_28 = 303;
      public const int ICON_PROFILE_S_29 = 304;
      public const int ICON_PROFILE_S_30 = 305;
      public const int ICON_PROFILE_S_31 = 306;
      public const int ICON_PROFILE_S_32 = 307;
      public const int ICON_PROFILE_S_33 = 308;
      public const int ICON_PROFILE_S_34 = 309;
      public const int ICON_PROFILE_S_35 = 310;
      public const int ICON_PROFILE_S_36 = 311;
      public const int ICON_PROFILE_S_37 = 312;
      public const int ICON_PROFILE_S_38 = 313;
      public const int ICON_PROFILE_S_39 = 314;
      public const int ICON_PROFILE_S_40 = 315;
      public const int ICON_PROFILE_S_41 = 316;
      public const int ICON_PROFILE_S_42 = 317;
      public const int ICON_PROFILE_S_43 = 318;
      public const int ICON_PROFILE_S_44 = 319;
      public const int ICON_PROFILE_S_45 = 320;
      public const int ICON_PROFILE_S_46 = 321;
      public const int ICON_PROFILE_S_47 = 322;
      public const int ICON_PROFILE_S_48 = 323;
      public const int ICON_PROFILE_S_49 = 324;
      public const int ICON_PROFILE_S_50 = 325;
      /// <summary>
      /// Value 326 is skipped. The large profile icons follow the same layout one block later, with
      /// _B_n at 326 + n, so _B_50 is 376.
      /// </summary>
      public const int ICON_PROFILE_B_01 = 327;
      public const int ICON_PROFILE_B_02 = 328;
      public const int ICON_PROFILE_B_03 = 329;
      public const int ICON_PROFILE_B_04 = 330;
      public const int ICON_PROFILE_B_05 = 331;
      public const int ICON_PROFILE_B_06 = 332;
      public const int ICON_PROFILE_B_07 = 333;
      public const int ICON_PROFILE_B_08 = 334;
      public const int ICON_PROFILE_B_09 = 335;
      public const int ICON_PROFILE_B_10 = 336;
      public const int ICON_PROFILE_B_11 = 337;
      public const int ICON_PROFILE_B_12 = 338;
      public const int ICON_PROFILE_B_13 = 339;
      public const int ICON_PROFILE_B_14 = 340;
      public const int ICON_PROFILE_B_15 = 341;
      public const int ICON_PROFILE_B_16 = 342;
      public const int ICON_PROFILE_B_17 = 343;
      public const int ICON_PROFILE_B_18 = 344;
      public const int ICON_PROFILE_B_19 = 345;
      public const int ICON_PROFILE_B_20 = 346;
      public const int ICON_PROFILE_B_21 = 347;
      public const int ICON_PROFILE_B_22 = 348;
      public const int ICON_PROFILE_B_23 = 349;
      public const int ICON_PROFILE_B_24 = 350;
      public const int ICON_PROFILE_B_25 = 351;
      public const int ICON_PROFILE_B_26 = 352;
      public const int ICON_PROFILE_B_27 = 353;
      public const int ICON_PROFILE_B_28 = 354;
      public const int ICON_PROFILE_B_29 = 355;
      public const int ICON_PROFILE_B_30 = 356;
      public const int ICON_PROFILE_B_31 = 357;
      public const int ICON_PROFILE_B_32 = 358;
      public const int ICON_PROFILE_B_33 = 359;
      public const int ICON_PROFILE_B_34 = 360;
      public const int ICON_PROFILE_B_35 = 361;
      public const int ICON_PROFILE_B_36 = 362;
      public const int ICON_PROFILE_B_37 = 363;
      public const int ICON_PROFILE_B_38 = 364;
      public const int ICON_PROFILE_B_39 = 365;
      public const int ICON_PROFILE_B_40 = 366;
      public const int ICON_PROFILE_B_41 = 367;
      public const int ICON_PROFILE_B_42 = 368;
      public const int ICON_PROFILE_B_43 = 369;
      public const int ICON_PROFILE_B_44 = 370;
      public const int ICON_PROFILE_B_45 = 371;
      public const int ICON_PROFILE_B_46 = 372;
      public const int ICON_PROFILE_B_47 = 373;
      public const int ICON_PROFILE_B_48 = 374;
      public const int ICON_PROFILE_B_49 = 375;
      public const int ICON_PROFILE_B_50 = 376;
      /// <summary>
      /// This tier icon stands alone in this part of the range; its small variant is at 474 and the
      /// remaining tier icons begin at 585, so tier codes cannot be found by counting from this
      /// value.
      /// </summary>
      public const int TIER_ICON_BRONZE = 377;
      /// <summary>
      /// Values 378, 379 and 380 are unassigned and have null slots in ms_nameList.
      /// </summary>
      public const int EFF_HUD_EMP = 381;
      public const int EFF_STATE_EMP = 382;
      public const int EFF_HUD_AED = 383;
      public const int EFF_AED_END = 384;
      public const int EFF_AED_LOOP = 385;
      public const int EFF_HUD_AED_SHOT = 386;
      public const int NEXUS_OBJECT = 387;
      public const int TRAP = 388;
      public const int ADAM_ICON = 389;
      /// <summary>
      /// Value 390 is unassigned, between the previous constant at 389 and this one.
      /// </summary>
      public const int NEXUS_ICON = 391;
      /// <summary>
      /// Value 392 is unassigned, so this code is two above the previous one.
      /// </summary>
      public const int PORTAL = 393;
      public const int PORTAL_TRIGGER = 394;
      public const int TURRET_TRIGGER = 395;
      public const int DASH_TRIGGER = 396;
      public const int EFF_GRAVITY_DEBUFF = 397;
      /// <summary>
      /// From here the weapon pairs go back to giving _3RD the lower value and _1ST the next one,
      /// as in 398 and 399, unlike the pairs from 40 to 54.
      /// </summary>
      public const int HK416_3RD = 398;
      public const int HK416_1ST = 399;
      public const int MSR_3RD = 400;
      public const int MSR_1ST = 401;
      public const int P90_3RD = 402;
      public const int P90_1ST = 403;
      public const int AK47_3RD_INVEN = 404;
      public const int DOUBLEBARREL_3RD_INVEN = 405;
      public const int KELTEC_RFB_3RD_INVEN = 406;
      public const int KRISS_VECTOR_3RD_INVEN = 407;
      public const int KSG15_3RD_INVEN = 408;
      public const int AWP_3RD_INVEN = 409;
      public const int DSR1_3RD = 410;
      public const int DSR1_1ST = 411;
      public const int DSR1_3RD_INVEN = 412;
      public const int HK416_3RD_INVEN = 413;
      public const int P90_3RD_INVEN = 414;
      public const int MSR_3RD_INVEN = 415;
      public const int EFF_EXTRA_ARMOUR = 416;
      public const int IRENE_3RD = 417;
      public const int IRENE_1ST = 418;
      public const int IRENE_INVEN = 419;
      public const int FIREMAN_3RD = 420;
      public const int FIREMAN_1ST = 421;
      public const int FIREMAN_INVEN = 422;
      public const int EXTRAAMOUR_CARD = 423;
      public const int PISTOL_CARD = 424;
      /// <summary>
      /// Value 425 is unassigned; this is the first code of the small card set that follows.
      /// </summary>
      public const int ADAM_CARD_S = 426;
      /// <summary>
      /// Value 427 is unassigned. For the twelve codes from here through 439, each small card is
      /// the matching card from the block at 70 to 81 plus 358, for example 70 + 358 = 428 and 81 +
      /// 358 = 439; from 440 on that offset no longer holds.
      /// </summary>
      public const int BULLETSHIELD_CARD_S = 428;
      public const int DEVASTATOR_CARD_S = 429;
      public const int EVASION_CARD_S = 430;
      public const int FRAGGRENADE_CARD_S = 431;
      public const int GRAVITYGRENADE_CARD_S = 432;
      public const int HEALSHIELD_CARD_S = 433;
      public const int KNOCKBACKGRENADE_CARD_S = 434;
      public const int SLOWGRENADE_CARD_S = 435;
      public const int SMARTTHUMB_CARD_S = 436;
      public const int STUNGRENADE_CARD_S = 437;
      public const int TELEPORTGRENADE_CARD_S = 438;
      public const int UAV_CARD_S = 439;
      public const int BIOTICWAVE_CARD_S = 440;
      public const int FLASHBANG_CARD_S = 441;
      public const int HEALTURRET_CARD_S = 442;
      public const int GEARTURRET_CARD_S = 443;
      public const int TURRET_CARD_S = 444;
      public const int IMMUNITYFIELD_CARD_S = 445;
      public const int EMP_CARD_S = 446;
      public const int AED_CARD_S = 447;
      public const int EXTRAAMOUR_CARD_S = 448;
      public const int PISTOL_CARD_S = 449;
      /// <summary>
      /// Value 450 is unassigned. The twelve numbered small cards from here to 462 mirror the block
      /// at 82 to 93 with an offset of 369, so 82 + 369 = 451 and 93 + 369 = 462.
      /// </summary>
      public const int CZ805_S01_CARD_S = 451;
      public const int CZ805_S02_CARD_S = 452;
      public const int CZ805_S03_CARD_S = 453;
      public const int M4_S01_CARD_S = 454;
      public const int M4_S02_CARD_S = 455;
      public const int M4_S03_CARD_S = 456;
      public const int RFB_S01_CARD_S = 457;
      public const int RFB_S02_CARD_S = 458;
      public const int RFB_S03_CARD_S = 459;
      public const int SAR21_S01_CARD_S = 460;
      public const int SAR21_S02_CARD_S = 461;
      public const int SAR21_S03_CARD_S = 462;
      public const int AK47_S01_CARD_S = 463;
      public const int AWP_S01_CARD_S = 464;
      public const int KRISSVECTOR_S01_CARD_S = 465;
      public const int DOUBLEBARREL_S01_CARD_S = 466;
      public const int EXTRAAMOUR_ICON = 467;
      public const int PISTOL_ICON = 468;
      /// <summary>
      /// Value 469 is unassigned, so this code follows the previous one by two.
      /// </summary>
      public const int MEDIC_KIT = 470;
      public const int MEDICKIT_CARD = 471;
      public const int MEDICKIT_CARD_S = 472;
      public const int MEDICKIT_ICON = 473;
      public const int TIER_ICON_BRONZE_S = 474;
      /// <summary>
      /// Values 475, 476 and 477 are unassigned, leaving a three-slot run of nulls in ms_nameList
      /// before this code.
      /// </summary>
      public const int ADAM_CARD_S01 = 478;
      public const int ADAM_CARD_S02 = 479;
      public const int IRENE_CARD_S01 = 480;
      public const int IRENE_CARD_S02 = 481;
      public const int SAM_CARD_S01 = 482;
      public const int SAM_CARD_S02 = 483;
      public const int HK416_S01_CARD = 484;
      public const int P90_S01_CARD = 485;
      public const int KSG15_S01_CARD = 486;
      public const int DSR_S01_CARD = 487;
      public const int IRENE_CARD_S01_S = 488;
      public const int IRENE_CARD_S02_S = 489;
      public const int SAM_CARD_S01_S = 490;
      public const int SAM_CARD_S02_S = 491;
      public const int HK416_S01_CARD_S = 492;
      public const int P90_S01_CARD_S = 493;
      public const int KSG15_S01_CARD_S = 494;
      public const int DSR_S01_CARD_S = 495;
      public const int IRENE_ICON = 496;
      public const int SAM_ICON = 497;
      public const int PORTAL_CARD = 498;
      public const int PORTAL_CARD_S = 499;
      public const int PORTAL_ICON = 500;
      public const int IN_GAME_ADAM = 501;
      public const int IN_GAME_IRENE = 502;
      public const int IN_GAME_SAM = 503;
      public const int KILL_CHAR_ADAM = 504;
      public const int KILL_CHAR_IRENE = 505;
      public const int KILL_CHAR_SAM = 506;
      public const int FLARE_STORM_CARD = 507;
      public const int FLARE_STORM_CARD_S = 508;
      public const int FLARE_STORM_ICON = 509;
      public const int AI_CONTROL = 510;
      public const int AI_TDM = 511;
      public const int AI_TDM_GEAR = 512;
      public const int IN_GAME_AK47 = 513;
      public const int IN_GAME_AWP = 514;
      public const int IN_GAME_CZ805 = 515;
      public const int IN_GAME_DOUBLE = 516;
      public const int IN_GAME_DSR = 517;
      public const int IN_GAME_HK416 = 518;
      public const int IN_GAME_M4A1 = 519;
      public const int IN_GAME_P90 = 520;
      public const int IN_GAME_VECTOR = 521;
      public const int IN_GAME_KSG15 = 522;
      public const int BUY_ITEM = 523;
      public const int CREATE_CLAN = 524;
      public const int EFF_HUD_HEADSHOT = 525;
      public const int AI_CONTROL_SNIPER = 526;
      public const int AI_TDM_SNIPER = 527;
      public const int AI_TDM_GEAR_SNIPER = 528;
      /// <summary>
      /// This group uses three consecutive codes per object, then its numbered cards at 532 to 534,
      /// then their small variants three higher at 535 to 537, then one more code at 538.
      /// </summary>
      public const int FW14_3RD = 529;
      public const int FW14_1ST = 530;
      public const int FW14_3RD_INVEN = 531;
      public const int FW14_S01_CARD = 532;
      public const int FW14_S02_CARD = 533;
      public const int FW14_S03_CARD = 534;
      public const int FW14_S01_CARD_S = 535;
      public const int FW14_S02_CARD_S = 536;
      public const int FW14_S03_CARD_S = 537;
      public const int IN_GAME_FW14 = 538;
      public const int SHOP_GOLD_CARD_1 = 539;
      public const int SHOP_GOLD_CARD_2 = 540;
      public const int SHOP_GOLD_CARD_3 = 541;
      public const int SHOP_GEM_CARD_1 = 542;
      public const int SHOP_GEM_CARD_2 = 543;
      public const int SHOP_GEM_CARD_3 = 544;
      public const int SHOP_GEM_CARD_4 = 545;
      public const int SHOP_GEM_CARD_5 = 546;
      public const int SHOP_GEM_CARD_6 = 547;
      public const int MAP_ICON_PARCO = 548;
      public const int MAP_ICON_GOMBAK = 549;
      public const int MAP_ICON_OILSTATION = 550;
      public const int KNIFE_CARD = 551;
      public const int KNIFE_CARD_S = 552;
      public const int KNIFE_ICON = 553;
      public const int EXTRA_ARMOUR_SHIELD = 554;
      public const int SPEEDKIT_CARD = 555;
      public const int FIRE_POWER_CARD = 556;
      public const int SPEEDKIT_CARD_S = 557;
      public const int FIRE_POWER_CARD_S = 558;
      public const int SPEEDKIT_ICON = 559;
      public const int FIRE_POWER_ICON = 560;
      public const int AI_OILSTATION = 561;
      public const int AI_OILSTATION_SNIPER = 562;
      public const int EFF_HUD_EVASION = 563;
      public const int MVP_CHAR_ADAM = 564;
      public const int MVP_CHAR_IRENE = 565;
      public const int MVP_CHAR_SAM = 566;
      public const int BASIC_BOX_ICON = 567;
      public const int ADVANCE_BOX_ICON = 568;
      public const int UNIQUE_BOX_ICON = 569;
      public const int ROYAL_BOX_ICON = 570;
      public const int EXOTIC_BOX_ICON = 571;
      public const int DOUBLEBARREL_S02_CARD = 572;
      public const int DOUBLEBARREL_S03_CARD = 573;
      public const int MVP_BOX_ICON = 574;
      public const int SKIN_VIEW_SCENE = 575;
      public const int BOX_OPEN_SCENE = 576;
      public const int TRAP_CARD = 577;
      public const int TEAMSPEEDUP_CARD = 578;
      public const int TRAP_CARD_S = 579;
      public const int TEAMSPEEDUP_CARD_S = 580;
      public const int TRAP_ICON = 581;
      public const int TEAMSPEEDUP_ICON = 582;
      public const int EFF_HUD_SPEED_KIT = 583;
      public const int EFF_HUD_FIRE_POWER = 584;
      /// <summary>
      /// The ranked tier icons run in steps of one: six ranks with three levels each from 585 to
      /// 602, then a single last rank at 603. Level k of the r-th rank, both counted from 1, is 581
      /// + 3r + k; the fourth rank, level 2, gives 581 + 12 + 2 = 595.
      /// </summary>
      public const int TIER_ICON_SILVER1 = 585;
      public const int TIER_ICON_SILVER2 = 586;
      public const int TIER_ICON_SILVER3 = 587;
      public const int TIER_ICON_GOLD1 = 588;
      public const int TIER_ICON_GOLD2 = 589;
      public const int TIER_ICON_GOLD3 = 590;
      public const int TIER_ICON_PLATINUM1 = 591;
      public const int TIER_ICON_PLATINUM2 = 592;
      public const int TIER_ICON_PLATINUM3 = 593;
      public const int TIER_ICON_DIAMOND1 = 594;
      public const int TIER_ICON_DIAMOND2 = 595;
      public const int TIER_ICON_DIAMOND3 = 596;
      public const int TIER_ICON_MASTER1 = 597;
      public const int TIER_ICON_MASTER2 = 598;
      public const int TIER_ICON_MASTER3 = 599;
      public const int TIER_ICON_GRAND_MASTER1 = 600;
      public const int TIER_ICON_GRAND_MASTER2 = 601;
      public const int TIER_ICON_GRAND_MASTER3 = 602;
      public const int TIER_ICON_THE_BLACK = 603;
      /// <summary>
      /// The small variants repeat the same order 19 values higher, so each _S code is its plain
      /// tier icon plus 19: 585 + 19 = 604 and 603 + 19 = 622.
      /// </summary>
      public const int TIER_ICON_SILVER1_S = 604;
      public const int TIER_ICON_SILVER2_S = 605;
      public const int TIER_ICON_SILVER3_S = 606;
      public const int TIER_ICON_GOLD1_S = 607;
      public const int TIER_ICON_GOLD2_S = 608;
      public const int TIER_ICON_GOLD3_S = 609;
      public const int TIER_ICON_PLATINUM1_S = 610;
      public const int TIER_ICON_PLATINUM2_S = 611;
      public const int TIER_ICON_PLATINUM3_S = 612;
      public const int TIER_ICON_DIAMOND1_S = 613;
      public const int TIER_ICON_DIAMOND2_S = 614;
      public const int TIER_ICON_DIAMOND3_S = 615;
      public const int TIER_ICON_MASTER1_S = 616;
      public const int TIER_ICON_MASTER2_S = 617;
      public const int TIER_ICON_MASTER3_S = 618;
      public const int TIER_ICON_GRAND_MASTER1_S = 619;
      public const int TIER_ICON_GRAND_MASTER2_S = 620;
      public const int TIER_ICON_GRAND_MASTER3_S = 621;
      public const int TIER_ICON_THE_BLACK_S = 622;
      public const int EFF_TRAP_DEBUFF = 623;
      public const int TRAVIS_3RD = 624;
      public const int TRAVIS_1ST = 625;
      public const int TRAVIS_INVEN = 626;
      public const int TRAVIS_CARD = 627;
      public const int TRAVIS_CARD_S = 628;
      public const int TRAVIS_ICON = 629;
      public const int IN_GAME_TRAVIS = 630;
      public const int KILL_CHAR_TRAVIS = 631;
      public const int MVP_CHAR_TRAVIS = 632;
      /// <summary>
      /// Tutorial step n is stored at 632 + n, so step 1 is 633 and step 15 is 647, fifteen
      /// consecutive codes.
      /// </summary>
      public const int TUTORIAL_INGAME_1 = 633;
      public const int TUTORIAL_INGAME_2 = 634;
      public const int TUTORIAL_INGAME_3 = 635;
      public const int TUTORIAL_INGAME_4 = 636;
      public const int TUTORIAL_INGAME_5 = 637;
      public const int TUTORIAL_INGAME_6 = 638;
      public const int TUTORIAL_INGAME_7 = 639;
      public const int TUTORIAL_INGAME_8 = 640;
      public const int TUTORIAL_INGAME_9 = 641;
      public const int TUTORIAL_INGAME_10 = 642;
      public const int TUTORIAL_INGAME_11 = 643;
      public const int TUTORIAL_INGAME_12 = 644;
      public const int TUTORIAL_INGAME_13 = 645;
      public const int TUTORIAL_INGAME_14 = 646;
      public const int TUTORIAL_INGAME_15 = 647;
      public const int AI_CONTROL_GOMBAK = 648;
      /// <summary>
      /// Each flag icon except the first is its plain tier icon plus 65, for example 585 + 65 = 650
      /// and 603 + 65 = 668, while the first flag at 649 has no such partner, since the matching
      /// plain icon is 377.
      /// </summary>
      public const int TIER_FLAG_ICON_BRONZE = 649;
      public const int TIER_FLAG_ICON_SILVER1 = 650;
      public const int TIER_FLAG_ICON_SILVER2 = 651;
      public const int TIER_FLAG_ICON_SILVER3 = 652;
      public const int TIER_FLAG_ICON_GOLD1 = 653;
      public const int TIER_FLAG_ICON_GOLD2 = 654;
      public const int TIER_FLAG_ICON_GOLD3 = 655;
      public const int TIER_FLAG_ICON_PLATINUM1 = 656;
      public const int TIER_FLAG_ICON_PLATINUM2 = 657;
      public const int TIER_FLAG_ICON_PLATINUM3 = 658;
      public const int TIER_FLAG_ICON_DIAMOND1 = 659;
      public const int TIER_FLAG_ICON_DIAMOND2 = 660;
      public const int TIER_FLAG_ICON_DIAMOND3 = 661;
      public const int TIER_FLAG_ICON_MASTER1 = 662;
      public const int TIER_FLAG_ICON_MASTER2 = 663;
      public const int TIER_FLAG_ICON_MASTER3 = 664;
      public const int TIER_FLAG_ICON_GRAND_MASTER1 = 665;
      public const int TIER_FLAG_ICON_GRAND_MASTER2 = 666;
      public const int TIER_FLAG_ICON_GRAND_MASTER3 = 667;
      public const int TIER_FLAG_ICON_THE_BLACK = 668;
      /// <summary>
      /// The numbered variants 669 to 671 and 672 to 674 each run 1 to 3 on consecutive values.
      /// </summary>
      public const int AI_CONTROL_GOMBAK_1 = 669;
      public const int AI_CONTROL_GOMBAK_2 = 670;
      public const int AI_CONTROL_GOMBAK_3 = 671;
      public const int AI_OILSTATION_1 = 672;
      public const int AI_OILSTATION_2 = 673;
      public const int AI_OILSTATION_3 = 674;
      /// <summary>
      /// This is the largest defined constant. ENUM_MAX, at 676, is one above it and exists only in
      /// the three tables, not as a const. Adding a code means adding a const, a dictionary entry,
      /// an element in ms_enumList and a name at the matching index of ms_nameList, and moving
      /// ENUM_MAX if it should stay one past the last code.
      /// </summary>
      public const int UI_TOUCH = 675;

      /// <summary>
      /// Looked up by name in ms_nameDictionary on each read, so it yields 676 with the built-in
      /// tables and, after Initialize, the index that "ENUM_MAX" had in the supplied array. If that
      /// array has no such name, the dictionary indexer throws KeyNotFoundException. As a property
      /// rather than a const it can't appear in case labels or attribute arguments. A loop from 0
      /// while below it visits 0 to 675, including unnamed gaps.
      /// </summary>
      public static int ENUM_MAX
      {
      get { return ms_nameDictionary["ENUM_MAX"]; }
      }

      /// <summary>
      /// Name-to-value map read by TryParse, ReadXml and ENUM_MAX. It holds one entry per constant
      /// plus "ENUM_MAX", and none for unassigned values. The collection initializer calls Add for
      /// each pair, which throws on a duplicate key; that would fail the type's static
      /// initialization and make every later use of the type throw TypeInitializationException, so
      /// each name must appear once.
      /// </summary>
      private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
      {
        {"NONE",0},
        {"ACTION_DATA",1},
        {"ADAM_3RD",2},
        {"ADAM_1ST",3},
        {"ADAM_INVEN",4},
        {"AK47_3RD",8},
        {"AK47_1ST",9},
        {"M4A1_3RD",10},
        {"M4A1_1ST",11},
        {"AWP_3RD",12},
        {"AWP_1ST",13},
        {"KRISS_VECTOR_3RD",14},
        {"KRISS_VECTOR_1ST",15},
        {"DOUBLE_BARREL_3RD",16},
        {"DOUBLE_BARREL_1ST",17},
        {"BARRIER_FIELD",19},
        {"EFF_DEVASTATOR_BUFF",20},
        {"EFF_AVOID_TRAIL",21},
        {"EFF_GODMODE_BLUE",36},
        {"EFF_GODMODE_RED",37},
        {"KSG15_1ST",40},
        {"KSG15_3RD",41},
        {"EFF_STUN_BUFF",42},
        {"Main_BGM",43},
        {"Control_BGM",44},
        {"Overtime_BGM",45},
        {"Result_Victory_BGM",46},
        {"Result_Defeat_BGM",47},
        {"KELTEC_RFB_1ST",48},
        {"KELTEC_RFB_3RD",49},
        {"SAR21_1ST",50},
        {"SAR21_3RD",51},
        {"HEAL_SHIELD",52},
        {"CZ805_1ST",53},
        {"CZ805_3RD",54},
        {"Bullet_01_SOUND",55},
        {"Bullet_02_SOUND",56},
        {"Bullet_03_SOUND",57},
        {"Bullet_04_SOUND",58},
        {"Bullet_05_SOUND",59},
        {"Bullet_06_SOUND",60},
        {"Bullet_07_SOUND",61},
        {"Bullet_08_SOUND",62},
        {"Bullet_09_SOUND",63},
        {"Bullet_10_SOUND",64},
        {"EFF_FLASHBANG",65},
        {"EFF_TELEPORT_AFTER",66},
        {"EFF_TELEPORT_BEFORE",67},
        {"ADAM_CARD",68},
        {"BULLETSHIELD_CARD",70},
        {"DEVASTATOR_CARD",71},
        {"EVASION_CARD",72},
        {"FRAGGRENADE_CARD",73},
        {"GRAVITYGRENADE_CARD",74},
        {"HEALSHIELD_CARD",75},
        {"KNOCKBACKGRENADE_CARD",76},
        {"SLOWGRENADE_CARD",77},
        {"SMARTTHUMB_CARD",78},
        {"STUNGRENADE_CARD",79},
        {"TELEPORTGRENADE_CARD",80},
        {"UAV_CARD",81},
        {"CZ805_S01_CARD",82},
        {"CZ805_S02_CARD",83},
        {"CZ805_S03_CARD",84},
        {"M4_S01_CARD",85},
        {"M4_S02_CARD",86},
        {"M4_S03_CARD",87},
        {"RFB_S01_CARD",88},
        {"RFB_S02_CARD",89},
        {"RFB_S03_CARD",90},
        {"SAR21_S01_CARD",91},
        {"SAR21_S02_CARD",92},
        {"SAR21_S03_CARD",93},
        {"BULLETSHIELD_ICON",94},
        {"DEVASTATOR_ICON",95},
        {"EVASION_ICON",96},
        {"FRAGGRENADE_ICON",97},
        {"GRAVITYGRENADE_ICON",98},
        {"HEALSHIELD_ICON",99},
        {"KNOCKBACKGRENADE_ICON",100},
        {"SLOWGRENADE_ICON",101},
        {"SMARTTHUMB_ICON",102},
        {"STUNGRENADE_ICON",103},
        {"TELEPORTGRENADE_ICON",104},
        {"UAV_ICON",105},
        {"BIOTICWAVE_ICON",106},
        {"FLASHBANG_ICON",107},
        {"BIOTICWAVE_CARD",108},
        {"FLASHBANG_CARD",109},
        {"AK47_S01_CARD",110},
        {"AWP_S01_CARD",111},
        {"KRISSVECTOR_S01_CARD",112},
        {"DOUBLEBARREL_S01_CARD",113},
        {"EFF_COMMON_HEAL",114},
        {"CZ805_3RD_INVEN",115},
        {"M4A1_3RD_INVEN",116},
        {"Hit_Success_Head",117},
        {"Hit_Success_Body",118},
        {"EFF_STUN_GRENADE",119},
        {"EFF_DEVASTATOR",120},
        {"EFF_UAV",121},
        {"EFF_GRAVITY_GRENADE",122},
        {"EFF_SLOW_GRENADE",123},
        {"EFF_KNOCKBACK_GRENADE",124},
        {"EFF_TELEPORT_GRENADE",125},
        {"EFF_BIOTIC_WAVE",126},
        {"EFF_TELEPORT_TARGET",130},
        {"HEALTURRET_ICON",131},
        {"GEARTURRET_ICON",132},
        {"TURRET_ICON",133},
        {"IMMUNITYFIELD_ICON",134},
        {"EMP_ICON",135},
        {"AED_ICON",136},
        {"HEALTURRET_CARD",137},
        {"GEARTURRET_CARD",138},
        {"TURRET_CARD",139},
        {"IMMUNITYFIELD_CARD",140},
        {"EMP_CARD",141},
        {"AED_CARD",142},
        {"EFF_HUD_DEATH",143},
        {"EFF_HUD_GODMODE",144},
        {"EFF_HUD_GRENADE",145},
        {"EFF_HUD_KILLMARKS",146},
        {"EFF_HUD_OVER_HEAL",148},
        {"EFF_HUD_FLASHBANG1",149},
        {"EFF_HUD_FLASHBANG2",150},
        {"EFF_HUD_FLASHBANG3",151},
        {"TURRET",152},
        {"TURRET_HEAL",153},
        {"TURRET_GEAR",154},
        {"EFF_HUD_SHIELD_HEAL",155},
        {"SLOW_OBJECT",156},
        {"EFF_HUD_KNOCKBACK",157},
        {"GRAVITY_OBJECT",158},
        {"EFF_HIT_KNOCKBACK",159},
        {"EFF_STATE_SHOCK",160},
        {"EFF_HUD_SHOCK",161},
        {"SOUND_CLIP_EVENT_DATA",162},
        {"LOBBY_CHARACTER_1",163},
        {"LOBBY_WEAPON_1",164},
        {"LOBBY_CHARACTER_2",165},
        {"LOBBY_WEAPON_2",166},
        {"LOBBY_CHARACTER_3",167},
        {"LOBBY_WEAPON_3",168},
        {"IMMUNITY_FIELD",169},
        {"EFF_HUD_IMMUNITY",170},
        {"ICON_CLAN_S_DEFAULT",173},
        {"ICON_CLAN_S_01",174},
        {"ICON_CLAN_S_02",175},
        {"ICON_CLAN_S_03",176},
        {"ICON_CLAN_S_04",177},
        {"ICON_CLAN_S_05",178},
        {"ICON_CLAN_S_06",179},
        {"ICON_CLAN_S_07",180},
        {"ICON_CLAN_S_08",181},
        {"ICON_CLAN_S_09",182},
        {"ICON_CLAN_S_10",183},
        {"ICON_CLAN_S_11",184},
        {"ICON_CLAN_S_12",185},
        {"ICON_CLAN_S_13",186},
        {"ICON_CLAN_S_14",187},
        {"ICON_CLAN_S_15",188},
        {"ICON_CLAN_S_16",189},
        {"ICON_CLAN_S_17",190},
        {"ICON_CLAN_S_18",191},
        {"ICON_CLAN_S_19",192},
        {"ICON_CLAN_S_20",193},
        {"ICON_CLAN_S_21",194},
        {"ICON_CLAN_S_22",195},
        {"ICON_CLAN_S_23",196},
        {"ICON_CLAN_S_24",197},
        {"ICON_CLAN_S_25",198},
        {"ICON_CLAN_S_26",199},
        {"ICON_CLAN_S_27",200},
        {"ICON_CLAN_S_28",201},
        {"ICON_CLAN_S_29",202},
        {"ICON_CLAN_S_30",203},
        {"ICON_CLAN_S_31",204},
        {"ICON_CLAN_S_32",205},
        {"ICON_CLAN_S_33",206},
        {"ICON_CLAN_S_34",207},
        {"ICON_CLAN_S_35",208},
        {"ICON_CLAN_S_36",209},
        {"ICON_CLAN_S_37",210},
        {"ICON_CLAN_S_38",211},
        {"ICON_CLAN_S_39",212},
        {"ICON_CLAN_S_40",213},
        {"ICON_CLAN_S_41",214},
        {"ICON_CLAN_S_42",215},
        {"ICON_CLAN_S_43",216},
        {"ICON_CLAN_S_44",217},
        {"ICON_CLAN_S_45",218},
        {"ICON_CLAN_S_46",219},
        {"ICON_CLAN_S_47",220},
        {"ICON_CLAN_S_48",221},
        {"ICON_CLAN_S_49",222},
        {"ICON_CLAN_S_50",223},
        {"ICON_CLAN_B_DEFAULT",224},
        {"ICON_CLAN_B_01",225},
        {"ICON_CLAN_B_02",226},
        {"ICON_CLAN_B_03",227},
        {"ICON_CLAN_B_04",228},
        {"ICON_CLAN_B_05",229},
        {"ICON_CLAN_B_06",230},
        {"ICON_CLAN_B_07",231},
        {"ICON_CLAN_B_08",232},
        {"ICON_CLAN_B_09",233},
        {"ICON_CLAN_B_10",234},
        {"ICON_CLAN_B_11",235},
        {"ICON_CLAN_B_12",236},
        {"ICON_CLAN_B_13",237},
        {"ICON_CLAN_B_14",238},
        {"ICON_CLAN_B_15",239},
        {"ICON_CLAN_B_16",240},
        {"ICON_CLAN_B_17",241},
        {"ICON_CLAN_B_18",242},
        {"ICON_CLAN_B_19",243},
        {"ICON_CLAN_B_20",244},
        {"ICON_CLAN_B_21",245},
        {"ICON_CLAN_B_22",246},
        {"ICON_CLAN_B_23",247},
        {"ICON_CLAN_B_24",248},
        {"ICON_CLAN_B_25",249},
        {"ICON_CLAN_B_26",250},
        {"ICON_CLAN_B_27",251},
        {"ICON_CLAN_B_28",252},
        {"ICON_CLAN_B_29",253},
        {"ICON_CLAN_B_30",254},
        {"ICON_CLAN_B_31",255},
        {"ICON_CLAN_B_32",256},
        {"ICON_CLAN_B_33",257},
        {"ICON_CLAN_B_34",258},
        {"ICON_CLAN_B_35",259},
        {"ICON_CLAN_B_36",260},
        {"ICON_CLAN_B_37",261},
        {"ICON_CLAN_B_38",262},
        {"ICON_CLAN_B_39",263},
        {"ICON_CLAN_B_40",264},
        {"ICON_CLAN_B_41",265},
        {"ICON_CLAN_B_42",266},
        {"ICON_CLAN_B_43",267},
        {"ICON_CLAN_B_44",268},
        {"ICON_CLAN_B_45",269},
        {"ICON_CLAN_B_46",270},
        {"ICON_CLAN_B_47",271},
        {"ICON_CLAN_B_48",272},
        {"ICON_CLAN_B_49",273},
        {"ICON_CLAN_B_50",274},
        {"ICON_PROFILE_S_01",276},
        {"ICON_PROFILE_S_02",277},
        {"ICON_PROFILE_S_03",278},
        {"ICON_PROFILE_S_04",279},
        {"ICON_PROFILE_S_05",280},
        {"ICON_PROFILE_S_06",281},
        {"ICON_PROFILE_S_07",282},
        {"ICON_PROFILE_S_08",283},
        {"ICON_PROFILE_S_09",284},
        {"ICON_PROFILE_S_10",285},
        {"ICON_PROFILE_S_11",286},
        {"ICON_PROFILE_S_12",287},
        {"ICON_PROFILE_S_13",288},
        {"ICON_PROFILE_S_14",289},
        {"ICON_PROFILE_S_15",290},
        {"ICON_PROFILE_S_16",291},
        {"ICON_PROFILE_S_17",292},
        {"ICON_PROFILE_S_18",293},
        {"ICON_PROFILE_S_19",294},
        {"ICON_PROFILE_S_20",295},
        {"ICON_PROFILE_S_21",296},
        {"ICON_PROFILE_S_22",297},
        {"ICON_PROFILE_S_23",298},
        {"ICON_PROFILE_S_24",299},
        {"ICON_PROFILE_S_25",300},
        {"ICON_PROFILE_S_26",301},
        {"ICON_PROFILE_S_27",302},
        {"ICON_PROFILE_S_28",303},
        {"ICON_PROFILE_S_29",304},
        {"ICON_PROFILE_S_30",305},
        {"ICON_PROFILE_S_31",306},
        {"ICON_PROFILE_S_32",307},
        {"ICON_PROFILE_S_33",308},
        {"ICON_PROFILE_S_34",309},
        {"ICON_PROFILE_S_35",310},
        {"ICON_PROFILE_S_36",311},
        {"ICON_PROFILE_S_37",312},
        {"ICON_PROFILE_S_38",313},
        {"ICON_PROFILE_S_39",314},
        {"ICON_PROFILE_S_40",315},
        {"ICON_PROFILE_S_41",316},
        {"ICON_PROFILE_S_42",317},
        {"ICON_PROFILE_S_43",318},
        {"ICON_PROFILE_S_44",319},
        {"ICON_PROFILE_S_45",320},
        {"ICON_PROFILE_S_46",321},
        {"ICON_PROFILE_S_47",322},
        {"ICON_PROFILE_S_48",323},
        {"ICON_PROFILE_S_49",324},
        {"ICON_PROFILE_S_50",325},
        {"ICON_PROFILE_B_01",327},
        {"ICON_PROFILE_B_02",328},
        {"ICON_PROFILE_B_03",329},
        {"ICON_PROFILE_B_04",330},
        {"ICON_PROFILE_B_05",331},
        {"ICON_PROFILE_B_06",332},
        {"ICON_PROFILE_B_07",333},
        {"ICON_PROFILE_B_08",334},
        {"ICON_PROFILE_B_09",335},
        {"ICON_PROFILE_B_10",336},
        {"ICON_PROFILE_B_11",337},
        {"ICON_PROFILE_B_12",338},
        {"ICON_PROFILE_B_13",339},
        {"ICON_PROFILE_B_14",340},
        {"ICON_PROFILE_B_15",341},
        {"ICON_PROFILE_B_16",342},
        {"ICON_PROFILE_B_17",343},
        {"ICON_PROFILE_B_18",344},
        {"ICON_PROFILE_B_19",345},
        {"ICON_PROFILE_B_20",346},
        {"ICON_PROFILE_B_21",347},
        {"ICON_PROFILE_B_22",348},
        {"ICON_PROFILE_B_23",349},
        {"ICON_PROFILE_B_24",350},
        {"ICON_PROFILE_B_25",351},
        {"ICON_PROFILE_B_26",352},
        {"ICON_PROFILE_B_27",353},
        {"ICON_PROFILE_B_28",354},
        {"ICON_PROFILE_B_29",355},
        {"ICON_PROFILE_B_30",356},
        {"ICON_PROFILE_B_31",357},
        {"ICON_PROFILE_B_32",358},
        {"ICON_PROFILE_B_33",359},
        {"ICON_PROFILE_B_34",360},
        {"ICON_PROFILE_B_35",361},
        {"ICON_PROFILE_B_36",362},
        {"ICON_PROFILE_B_37",363},
        {"ICON_PROFILE_B_38",364},
        {"ICON_PROFILE_B_39",365},
        {"ICON_PROFILE_B_40",366},
        {"ICON_PROFILE_B_41",367},
        {"ICON_PROFILE_B_42",368},
        {"ICON_PROFILE_B_43",369},
        {"ICON_PROFILE_B_44",370},
        {"ICON_PROFILE_B_45",371},
        {"ICON_PROFILE_B_46",372},
        {"ICON_PROFILE_B_47",373},
        {"ICON_PROFILE_B_48",374},
        {"ICON_PROFILE_B_49",375},
        {"ICON_PROFILE_B_50",376},
        {"TIER_ICON_BRONZE",377},
        {"EFF_HUD_EMP",381},
        {"EFF_STATE_EMP",382},
        {"EFF_HUD_AED",383},
        {"EFF_AED_END",384},
        {"EFF_AED_LOOP",385},
        {"EFF_HUD_AED_SHOT",386},
        {"NEXUS_OBJECT",387},
        {"TRAP",388},
        {"ADAM_ICON",389},
        {"NEXUS_ICON",391},
        {"PORTAL",393},
        {"PORTAL_TRIGGER",394},
        {"TURRET_TRIGGER",395},
        {"DASH_TRIGGER",396},
        {"EFF_GRAVITY_DEBUFF",397},
        {"HK416_3RD",398},
        {"HK416_1ST",399},
        {"MSR_3RD",400},
        {"MSR_1ST",401},
        {"P90_3RD",402},
        {"P90_1ST",403},
        {"AK47_3RD_INVEN",404},
        {"DOUBLEBARREL_3RD_INVEN",405},
        {"KELTEC_RFB_3RD_INVEN",406},
        {"KRISS_VECTOR_3RD_INVEN",407},
        {"KSG15_3RD_INVEN",408},
        {"AWP_3RD_INVEN",409},
        {"DSR1_3RD",410},
        {"DSR1_1ST",411},
        {"DSR1_3RD_INVEN",412},
        {"HK416_3RD_INVEN",413},
        {"P90_3RD_INVEN",414},
        {"MSR_3RD_INVEN",415},
        {"EFF_EXTRA_ARMOUR",416},
        {"IRENE_3RD",417},
        {"IRENE_1ST",418},
        {"IRENE_INVEN",419},
        {"FIREMAN_3RD",420},
        {"FIREMAN_1ST",421},
        {"FIREMAN_INVEN",422},
        {"EXTRAAMOUR_CARD",423},
        {"PISTOL_CARD",424},
        {"ADAM_CARD_S",426},
        {"BULLETSHIELD_CARD_S",428},
        {"DEVASTATOR_CARD_S",429},
        {"EVASION_CARD_S",430},
        {"FRAGGRENADE_CARD_S",431},
        {"GRAVITYGRENADE_CARD_S",432},
        {"HEALSHIELD_CARD_S",433},
        {"KNOCKBACKGRENADE_CARD_S",434},
        {"SLOWGRENADE_CARD_S",435},
        {"SMARTTHUMB_CARD_S",436},
        {"STUNGRENADE_CARD_S",437},
        {"TELEPORTGRENADE_CARD_S",438},
        {"UAV_CARD_S",439},
        {"BIOTICWAVE_CARD_S",440},
        {"FLASHBANG_CARD_S",441},
        {"HEALTURRET_CARD_S",442},
        {"GEARTURRET_CARD_S",443},
        {"TURRET_CARD_S",444},
        {"IMMUNITYFIELD_CARD_S",445},
        {"EMP_CARD_S",446},
        {"AED_CARD_S",447},
        {"EXTRAAMOUR_CARD_S",448},
        {"PISTOL_CARD_S",449},
        {"CZ805_S01_CARD_S",451},
        {"CZ805_S02_CARD_S",452},
        {"CZ805_S03_CARD_S",453},
        {"M4_S01_CARD_S",454},
        {"M4_S02_CARD_S",455},
        {"M4_S03_CARD_S",456},
        {"RFB_S01_CARD_S",457},
        {"RFB_S02_CARD_S",458},
        {"RFB_S03_CARD_S",459},
        {"SAR21_S01_CARD_S",460},
        {"SAR21_S02_CARD_S",461},
        {"SAR21_S03_CARD_S",462},
        {"AK47_S01_CARD_S",463},
        {"AWP_S01_CARD_S",464},
        {"KRISSVECTOR_S01_CARD_S",465},
        {"DOUBLEBARREL_S01_CARD_S",466},
        {"EXTRAAMOUR_ICON",467},
        {"PISTOL_ICON",468},
        {"MEDIC_KIT",470},
        {"MEDICKIT_CARD",471},
        {"MEDICKIT_CARD_S",472},
        {"MEDICKIT_ICON",473},
        {"TIER_ICON_BRONZE_S",474},
        {"ADAM_CARD_S01",478},
        {"ADAM_CARD_S02",479},
        {"IRENE_CARD_S01",480},
        {"IRENE_CARD_S02",481},
        {"SAM_CARD_S01",482},
        {"SAM_CARD_S02",483},
        {"HK416_S01_CARD",484},
        {"P90_S01_CARD",485},
        {"KSG15_S01_CARD",486},
        {"DSR_S01_CARD",487},
        {"IRENE_CARD_S01_S",488},
        {"IRENE_CARD_S02_S",489},
        {"SAM_CARD_S01_S",490},
        {"SAM_CARD_S02_S",491},
        {"HK416_S01_CARD_S",492},
        {"P90_S01_CARD_S",493},
        {"KSG15_S01_CARD_S",494},
        {"DSR_S01_CARD_S",495},
        {"IRENE_ICON",496},
        {"SAM_ICON",497},
        {"PORTAL_CARD",498},
        {"PORTAL_CARD_S",499},
        {"PORTAL_ICON",500},
        {"IN_GAME_ADAM",501},
        {"IN_GAME_IRENE",502},
        {"IN_GAME_SAM",503},
        {"KILL_CHAR_ADAM",504},
        {"KILL_CHAR_IRENE",505},
        {"KILL_CHAR_SAM",506},
        {"FLARE_STORM_CARD",507},
        {"FLARE_STORM_CARD_S",508},
        {"FLARE_STORM_ICON",509},
        {"AI_CONTROL",510},
        {"AI_TDM",511},
        {"AI_TDM_GEAR",512},
        {"IN_GAME_AK47",513},
        {"IN_GAME_AWP",514},
        {"IN_GAME_CZ805",515},
        {"IN_GAME_DOUBLE",516},
        {"IN_GAME_DSR",517},
        {"IN_GAME_HK416",518},
        {"IN_GAME_M4A1",519},
        {"IN_GAME_P90",520},
        {"IN_GAME_VECTOR",521},
        {"IN_GAME_KSG15",522},
        {"BUY_ITEM",523},
        {"CREATE_CLAN",524},
        {"EFF_HUD_HEADSHOT",525},
        {"AI_CONTROL_SNIPER",526},
        {"AI_TDM_SNIPER",527},
        {"AI_TDM_GEAR_SNIPER",528},
        {"FW14_3RD",529},
        {"FW14_1ST",530},
        {"FW14_3RD_INVEN",531},
        {"FW14_S01_CARD",532},
        {"FW14_S02_CARD",533},
        {"FW14_S03_CARD",534},
        {"FW14_S01_CARD_S",535},
        {"FW14_S02_CARD_S",536},
        {"FW14_S03_CARD_S",537},
        {"IN_GAME_FW14",538},
        {"SHOP_GOLD_CARD_1",539},
        {"SHOP_GOLD_CARD_2",540},
        {"SHOP_GOLD_CARD_3",541},
        {"SHOP_GEM_CARD_1",542},
        {"SHOP_GEM_CARD_2",543},
        {"SHOP_GEM_CARD_3",544},
        {"SHOP_GEM_CARD_4",545},
        {"SHOP_GEM_CARD_5",546},
        {"SHOP_GEM_CARD_6",547},
        {"MAP_ICON_PARCO",548},
        {"MAP_ICON_GOMBAK",549},
        {"MAP_ICON_OILSTATION",550},
        {"KNIFE_CARD",551},
        {"KNIFE_CARD_S",552},
        {"KNIFE_ICON",553},
        {"EXTRA_ARMOUR_SHIELD",554},
        {"SPEEDKIT_CARD",555},
        {"FIRE_POWER_CARD",556},
        {"SPEEDKIT_CARD_S",557},
        {"FIRE_POWER_CARD_S",558},
        {"SPEEDKIT_ICON",559},
        {"FIRE_POWER_ICON",560},
        {"AI_OILSTATION",561},
        {"AI_OILSTATION_SNIPER",562},
        {"EFF_HUD_EVASION",563},
        {"MVP_CHAR_ADAM",564},
        {"MVP_CHAR_IRENE",565},
        {"MVP_CHAR_SAM",566},
        {"BASIC_BOX_ICON",567},
        {"ADVANCE_BOX_ICON",568},
        {"UNIQUE_BOX_ICON",569},
        {"ROYAL_BOX_ICON",570},
        {"EXOTIC_BOX_ICON",571},
        {"DOUBLEBARREL_S02_CARD",572},
        {"DOUBLEBARREL_S03_CARD",573},
        {"MVP_BOX_ICON",574},
        {"SKIN_VIEW_SCENE",575},
        {"BOX_OPEN_SCENE",576},
        {"TRAP_CARD",577},
        {"TEAMSPEEDUP_CARD",578},
        {"TRAP_CARD_S",579},
        {"TEAMSPEEDUP_CARD_S",580},
        {"TRAP_ICON",581},
        {"TEAMSPEEDUP_ICON",582},
        {"EFF_HUD_SPEED_KIT",583},
        {"EFF_HUD_FIRE_POWER",584},
        {"TIER_ICON_SILVER1",585},
        {"TIER_ICON_SILVER2",586},
        {"TIER_ICON_SILVER3",587},
        {"TIER_ICON_GOLD1",588},
        {"TIER_ICON_GOLD2",589},
        {"TIER_ICON_GOLD3",590},
        {"TIER_ICON_PLATINUM1",591},
        {"TIER_ICON_PLATINUM2",592},
        {"TIER_ICON_PLATINUM3",593},
        {"TIER_ICON_DIAMOND1",594},
        {"TIER_ICON_DIAMOND2",595},
        {"TIER_ICON_DIAMOND3",596},
        {"TIER_ICON_MASTER1",597},
        {"TIER_ICON_MASTER2",598},
        {"TIER_ICON_MASTER3",599},
        {"TIER_ICON_GRAND_MASTER1",600},
        {"TIER_ICON_GRAND_MASTER2",601},
        {"TIER_ICON_GRAND_MASTER3",602},
        {"TIER_ICON_THE_BLACK",603},
        {"TIER_ICON_SILVER1_S",604},
        {"TIER_ICON_SILVER2_S",605},
        {"TIER_ICON_SILVER3_S",606},
        {"TIER_ICON_GOLD1_S",607},
        {"TIER_ICON_GOLD2_S",608},
        {"TIER_ICON_GOLD3_S",609},
        {"TIER_ICON_PLATINUM1_S",610},
        {"TIER_ICON_PLATINUM2_S",611},
        {"TIER_ICON_PLATINUM3_S",612},
        {"TIER_ICON_DIAMOND1_S",613},
        {"TIER_ICON_DIAMOND2_S",614},
        {"TIER_ICON_DIAMOND3_S",615},
        {"TIER_ICON_MASTER1_S",616},
        {"TIER_ICON_MASTER2_S",617},
        {"TIER_ICON_MASTER3_S",618},
        {"TIER_ICON_GRAND_MASTER1_S",619},
        {"TIER_ICON_GRAND_MASTER2_S",620},
        {"TIER_ICON_GRAND_MASTER3_S",621},
        {"TIER_ICON_THE_BLACK_S",622},
        {"EFF_TRAP_DEBUFF",623},
        {"TRAVIS_3RD",624},
        {"TRAVIS_1ST",625},
        {"TRAVIS_INVEN",626},
        {"TRAVIS_CARD",627},
        {"TRAVIS_CARD_S",628},
        {"TRAVIS_ICON",629},
        {"IN_GAME_TRAVIS",630},
        {"KILL_CHAR_TRAVIS",631},
        {"MVP_CHAR_TRAVIS",632},
        {"TUTORIAL_INGAME_1",633},
        {"TUTORIAL_INGAME_2",634},
        {"TUTORIAL_INGAME_3",635},
        {"TUTORIAL_INGAME_4",636},
        {"TUTORIAL_INGAME_5",637},
        {"TUTORIAL_INGAME_6",638},
        {"TUTORIAL_INGAME_7",639},
        {"TUTORIAL_INGAME_8",640},
        {"TUTORIAL_INGAME_9",641},
        {"TUTORIAL_INGAME_10",642},
        {"TUTORIAL_INGAME_11",643},
        {"TUTORIAL_INGAME_12",644},
        {"TUTORIAL_INGAME_13",645},
        {"TUTORIAL_INGAME_14",646},
        {"TUTORIAL_INGAME_15",647},
        {"AI_CONTROL_GOMBAK",648},
        {"TIER_FLAG_ICON_BRONZE",649},
        {"TIER_FLAG_ICON_SILVER1",650},
        {"TIER_FLAG_ICON_SILVER2",651},
        {"TIER_FLAG_ICON_SILVER3",652},
        {"TIER_FLAG_ICON_GOLD1",653},
        {"TIER_FLAG_ICON_GOLD2",654},
        {"TIER_FLAG_ICON_GOLD3",655},
        {"TIER_FLAG_ICON_PLATINUM1",656},
        {"TIER_FLAG_ICON_PLATINUM2",657},
        {"TIER_FLAG_ICON_PLATINUM3",658},
        {"TIER_FLAG_ICON_DIAMOND1",659},
        {"TIER_FLAG_ICON_DIAMOND2",660},
        {"TIER_FLAG_ICON_DIAMOND3",661},
        {"TIER_FLAG_ICON_MASTER1",662},
        {"TIER_FLAG_ICON_MASTER2",663},
        {"TIER_FLAG_ICON_MASTER3",664},
        {"TIER_FLAG_ICON_GRAND_MASTER1",665},
        {"TIER_FLAG_ICON_GRAND_MASTER2",666},
        {"TIER_FLAG_ICON_GRAND_MASTER3",667},
        {"TIER_FLAG_ICON_THE_BLACK",668},
        {"AI_CONTROL_GOMBAK_1",669},
        {"AI_CONTROL_GOMBAK_2",670},
        {"AI_CONTROL_GOMBAK_3",671},
        {"AI_OILSTATION_1",672},
        {"AI_OILSTATION_2",673},
        {"AI_OILSTATION_3",674},
        {"UI_TOUCH",675},
        {"ENUM_MAX",676}
      };

      /// <summary>
      /// Every defined value in ascending order, ending with 676 for ENUM_MAX; GetValues hands out
      /// this array itself. Each int literal becomes a RESOURCE_CODE through the implicit
      /// conversion further down. It lists the same values that GetKeys derives from the non-null
      /// slots of ms_nameList, so the two tables have to be changed together or GetValues and
      /// GetKeys will disagree.
      /// </summary>
      private static RESOURCE_CODE[] ms_enumList = new RESOURCE_CODE[]
      {
        0,
        1,
        2,
        3,
        4,
        8,
        9,
        10,
        11,
        12,
        13,
        14,
        15,
        16,
        17,
        19,
        20,
        21,
        36,
        37,
        40,
        41,
        42,
        43,
        44,
        45,
        46,
        47,
        48,
        49,
        50,
        51,
        52,
        53,
        54,
        55,
        56,
        57,
        58,
        59,
        60,
        61,
        62,
        63,
        64,
        65,
        66,
        67,
        68,
        70,
        71,
        72,
        73,
        74,
        75,
        76,
        77,
        78,
        79,
        80,
        81,
        82,
        83,
        84,
        85,
        86,
        87,
        88,
        89,
        90,
        91,
        92,
        93,
        94,
        95,
        96,
        97,
        98,
        99,
        100,
        101,
        102,
        103,
        104,
        105,
        106,
        107,
        108,
        109,
        110,
        111,
        112,
        113,
        114,
        115,
        116,
        117,
        118,
        119,
        120,
        121,
        122,
        123,
        124,
        125,
        126,
        130,
        131,
        132,
        133,
        134,
        135,
        136,
        137,
        138,
        139,
        140,
        141,
        142,
        143,
        144,
        145,
        146,
        148,
        149,
        150,
        151,
        152,
        153,
        154,
        155,
        156,
        157,
        158,
        159,
        160,
        161,
        162,
        163,
        164,
        165,
        166,
        167,
        168,
        169,
        170,
        173,
        174,
        175,
        176,
        177,
        178,
        179,
        180,
        181,
        182,
        183,
        184,
        185,
        186,
        187,
        188,
        189,
        190,
        191,
        192,
        193,
        194,
        195,
        196,
        197,
        198,
        199,
        200,
        201,
        202,
        203,
        204,
        205,
        206,
        207,
        208,
        209,
        210,
        211,
        212,
        213,
        214,
        215,
        216,
        217,
        218,
        219,
        220,
        221,
        222,
        223,
        224,
        225,
        226,
        227,
        228,
        229,
        230,
        231,
        232,
        233,
        234,
        235,
        236,
        237,
        238,
        239,
        240,
        241,
        242,
        243,
        244,
        245,
        246,
        247,
        248,
        249,
        250,
        251,
        252,
        253,
        254,
        255,
        256,
        257,
        258,
        259,
        260,
        261,
        262,
        263,
        264,
        265,
        266,
        267,
        268,
        269,
        270,
        271,
        272,
        273,
        274,
        276,
        277,
        278,
        279,
        280,
        281,
        282,
        283,
        284,
        285,
        286,
        287,
        288,
        289,
        290,
        291,
        292,
        293,
        294,
        295,
        296,
        297,
        298,
        299,
        300,
        301,
        302,
        303,
        304,
        305,
        306,
        307,
        308,
        309,
        310,
        311,
        312,
        313,
        314,
        315,
        316,
        317,
        318,
        319,
        320,
        321,
        322,
        323,
        324,
        325,
        327,
        328,
        329,
        330,
        331,
        332,
        333,
        334,
        335,
        336,
        337,
        338,
        339,
        340,
        341,
        342,
        343,
        344,
        345,
        346,
        347,
        348,
        349,
        350,
        351,
        352,
        353,
        354,
        355,
        356,
        357,
        358,
        359,
        360,
        361,
        362,
        363,
        364,
        365,
        366,
        367,
        368,
        369,
        370,
        371,
        372,
        373,
        374,
        375,
        376,
        377,
        381,
        382,
        383,
        384,
        385,
        386,
        387,
        388,
        389,
        391,
        393,
        394,
        395,
        396,
        397,
        398,
        399,
        400,
        401,
        402,
        403,
        404,
        405,
        406,
        407,
        408,
        409,
        410,
        411,
        412,
        413,
        414,
        415,
        416,
        417,
        418,
        419,
        420,
        421,
        422,
        423,
        424,
        426,
        428,
        429,
        430,
        431,
        432,
        433,
        434,
        435,
        436,
        437,
        438,
        439,
        440,
        441,
        442,
        443,
        444,
        445,
        446,
        447,
        448,
        449,
        451,
        452,
        453,
        454,
        455,
        456,
        457,
        458,
        459,
        460,
        461,
        462,
        463,
        464,
        465,
        466,
        467,
        468,
        470,
        471,
        472,
        473,
        474,
        478,
        479,
        480,
        481,
        482,
        483,
        484,
        485,
        486,
        487,
        488,
        489,
        490,
        491,
        492,
        493,
        494,
        495,
        496,
        497,
        498,
        499,
        500,
        501,
        502,
        503,
        504,
        505,
        506,
        507,
        508,
        509,
        510,
        511,
        512,
        513,
        514,
        515,
        516,
        517,
        518,
        519,
        520,
        521,
        522,
        523,
        524,
        525,
        526,
        527,
        528,
        529,
        530,
        531,
        532,
        533,
        534,
        535,
        536,
        537,
        538,
        539,
        540,
        541,
        542,
        543,
        544,
        545,
        546,
        547,
        548,
        549,
        550,
        551,
        552,
        553,
        554,
        555,
        556,
        557,
        558,
        559,
        560,
        561,
        562,
        563,
        564,
        565,
        566,
        567,
        568,
        569,
        570,
        571,
        572,
        573,
        574,
        575,
        576,
        577,
        578,
        579,
        580,
        581,
        582,
        583,
        584,
        585,
        586,
        587,
        588,
        589,
        590,
        591,
        592,
        593,
        594,
        595,
        596,
        597,
        598,
        599,
        600,
        601,
        602,
        603,
        604,
        605,
        606,
        607,
        608,
        609,
        610,
        611,
        612,
        613,
        614,
        615,
        616,
        617,
        618,
        619,
        620,
        621,
        622,
        623,
        624,
        625,
        626,
        627,
        628,
        629,
        630,
        631,
        632,
        633,
        634,
        635,
        636,
        637,
        638,
        639,
        640,
        641,
        642,
        643,
        644,
        645,
        646,
        647,
        648,
        649,
        650,
        651,
        652,
        653,
        654,
        655,
        656,
        657,
        658,
        659,
        660,
        661,
        662,
        663,
        664,
        665,
        666,
        667,
        668,
        669,
        670,
        671,
        672,
        673,
        674,
        675,
        676
      };

      /// <summary>
      /// Reverse table indexed directly by value: slot i holds the name whose value is i, or null
      /// where no code is defined, giving 677 entries for indices 0 to 676. ToString and GetKeys
      /// rely on that alignment, so inserting or dropping a single entry shifts every later name
      /// onto the wrong value; one null too few before index 8 would make ToString on 8 return the
      /// name meant for 9.
      /// </summary>
      private static string[] ms_nameList = new string[]
      {
        "NONE",
        "ACTION_DATA",
        "ADAM_3RD",
        "ADAM_1ST",
        "ADAM_INVEN",
        null,
        null,
        null,
        "AK47_3RD",
        "AK47_1ST",
        "M4A1_3RD",
        "M4A1_1ST",
        "AWP_3RD",
        "AWP_1ST",
        "KRISS_VECTOR_3RD",
        "KRISS_VECTOR_1ST",
        "DOUBLE_BARREL_3RD",
        "DOUBLE_BARREL_1ST",
        null,
        "BARRIER_FIELD",
        "EFF_DEVASTATOR_BUFF",
        "EFF_AVOID_TRAIL",
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        null,
        "EFF_GODMODE_BLUE",
        "EFF_GODMODE_RED",
        null,
        null,
        "KSG15_1ST",
        "KSG15_3RD",
        "EFF_STUN_BUFF",
        "Main_BGM",
        "Control_BGM",
        "Overtime_BGM",
        "Result_Victory_BGM",
        "Result_Defeat_BGM",
        "KELTEC_RFB_1ST",
        "KELTEC_RFB_3RD",
        "SAR21_1ST",
        "SAR21_3RD",
        "HEAL_SHIELD",
        "CZ805_1ST",
        "CZ805_3RD",
        "Bullet_01_SOUND",
        "Bullet_02_SOUND",
        "Bullet_03_SOUND",
        "Bullet_04_SOUND",
        "Bullet_05_SOUND",
        "Bullet_06_SOUND",
        "Bullet_07_SOUND",
        "Bullet_08_SOUND",
        "Bullet_09_SOUND",
        "Bullet_10_SOUND",
        "EFF_FLASHBANG",
        "EFF_TELEPORT_AFTER",
        "EFF_TELEPORT_BEFORE",
        "ADAM_CARD",
        null,
        "BULLETSHIELD_CARD",
        "DEVASTATOR_CARD",
        "EVASION_CARD",
        "FRAGGRENADE_CARD",
        "GRAVITYGRENADE_CARD",
        "HEALSHIELD_CARD",
        "KNOCKBACKGRENADE_CARD",
        "SLOWGRENADE_CARD",
        "SMARTTHUMB_CARD",
        "STUNGRENADE_CARD",
        "TELEPORTGRENADE_CARD",
        "UAV_CARD",
        "CZ805_S01_CARD",
        "CZ805_S02_CARD",
        "CZ805_S03_CARD",
        "M4_S01_CARD",
        "M4_S02_CARD",
        "M4_S03_CARD",
        "RFB_S01_CARD",
        "RFB_S02_CARD",
        "RFB_S03_CARD",
        "SAR21_S01_CARD",
        "SAR21_S02_CARD",
        "SAR21_S03_CARD",
        "BULLETSHIELD_ICON",
        "DEVASTATOR_ICON",
        "EVASION_ICON",
        "FRAGGRENADE_ICON",
        "GRAVITYGRENADE_ICON",
        "HEALSHIELD_ICON",
        "KNOCKBACKGRENADE_ICON",
        "SLOWGRENADE_ICON",
        "SMARTTHUMB_ICON",
        "STUNGRENADE_ICON",
        "TELEPORTGRENADE_ICON",
        "UAV_ICON",
        "BIOTICWAVE_ICON",
        "FLASHBANG_ICON",
        "BIOTICWAVE_CARD",
        "FLASHBANG_CARD",
        "AK47_S01_CARD",
        "AWP_S01_CARD",
        "KRISSVECTOR_S01_CARD",
        "DOUBLEBARREL_S01_CARD",
        "EFF_COMMON_HEAL",
        "CZ805_3RD_INVEN",
        "M4A1_3RD_INVEN",
        "Hit_Success_Head",
        "Hit_Success_Body",
        "EFF_STUN_GRENADE",
        "EFF_DEVASTATOR",
        "EFF_UAV",
        "EFF_GRAVITY_GRENADE",
        "EFF_SLOW_GRENADE",
        "EFF_KNOCKBACK_GRENADE",
        "EFF_TELEPORT_GRENADE",
        "EFF_BIOTIC_WAVE",
        null,
        null,
        null,
        "EFF_TELEPORT_TARGET",
        "HEALTURRET_ICON",
        "GEARTURRET_ICON",
        "TURRET_ICON",
        "IMMUNITYFIELD_ICON",
        "EMP_ICON",
        "AED_ICON",
        "HEALTURRET_CARD",
        "GEARTURRET_CARD",
        "TURRET_CARD",
        "IMMUNITYFIELD_CARD",
        "EMP_CARD",
        "AED_CARD",
        "EFF_HUD_DEATH",
        "EFF_HUD_GODMODE",
        "EFF_HUD_GRENADE",
        "EFF_HUD_KILLMARKS",
        null,
        "EFF_HUD_OVER_HEAL",
        "EFF_HUD_FLASHBANG1",
        "EFF_HUD_FLASHBANG2",
        "EFF_HUD_FLASHBANG3",
        "TURRET",
        "TURRET_HEAL",
        "TURRET_GEAR",
        "EFF_HUD_SHIELD_HEAL",
        "SLOW_OBJECT",
        "EFF_HUD_KNOCKBACK",
        "GRAVITY_OBJECT",
        "EFF_HIT_KNOCKBACK",
        "EFF_STATE_SHOCK",
        "EFF_HUD_SHOCK",
        "SOUND_CLIP_EVENT_DATA",
        "LOBBY_CHARACTER_1",
        "LOBBY_WEAPON_1",
        "LOBBY_CHARACTER_2",
        "LOBBY_WEAPON_2",
        "LOBBY_CHARACTER_3",
        "LOBBY_WEAPON_3",
        "IMMUNITY_FIELD",
        "EFF_HUD_IMMUNITY",
        null,
        null,
        "ICON_CLAN_S_DEFAULT",
        "ICON_CLAN_S_01",
        "ICON_CLAN_S_02",
        "ICON_CLAN_S_03",
        "ICON_CLAN_S_04",
        "ICON_CLAN_S_05",
        "ICON_CLAN_S_06",
        "ICON_CLAN_S_07",
        "ICON_CLAN_S_08",
        "ICON_CLAN_S_09",
        "ICON_CLAN_S_10",
        "ICON_CLAN_S_11",
        "ICON_CLAN_S_12",
        "ICON_CLAN_S_13",
        "ICON_CLAN_S_14",
        "ICON_CLAN_S_15",
        "ICON_CLAN_S_16",
        "ICON_CLAN_S_17",
        "ICON_CLAN_S_18",
        "ICON_CLAN_S_19",
        "ICON_CLAN_S_20",
        "ICON_CLAN_S_21",
        "ICON_CLAN_S_22",
        "ICON_CLAN_S_23",
        "ICON_CLAN_S_24",
        "ICON_CLAN_S_25",
        "ICON_CLAN_S_26",
        "ICON_CLAN_S_27",
        "ICON_CLAN_S_28",
        "ICON_CLAN_S_29",
        "ICON_CLAN_S_30",
        "ICON_CLAN_S_31",
        "ICON_CLAN_S_32",
        "ICON_CLAN_S_33",
        "ICON_CLAN_S_34",
        "ICON_CLAN_S_35",
        "ICON_CLAN_S_36",
        "ICON_CLAN_S_37",
        "ICON_CLAN_S_38",
        "ICON_CLAN_S_39",
        "ICON_CLAN_S_40",
        "ICON_CLAN_S_41",
        "ICON_CLAN_S_42",
        "ICON_CLAN_S_43",
        "ICON_CLAN_S_44",
        "ICON_CLAN_S_45",
        "ICON_CLAN_S_46",
        "ICON_CLAN_S_47",
        "ICON_CLAN_S_48",
        "ICON_CLAN_S_49",
        "ICON_CLAN_S_50",
        "ICON_CLAN_B_DEFAULT",
        "ICON_CLAN_B_01",
        "ICON_CLAN_B_02",
        "ICON_CLAN_B_03",
        "ICON_CLAN_B_04",
        "ICON_CLAN_B_05",
        "ICON_CLAN_B_06",
        "ICON_CLAN_B_07",
        "ICON_CLAN_B_08",
        "ICON_CLAN_B_09",
        "ICON_CLAN_B_10",
        "ICON_CLAN_B_11",
        "ICON_CLAN_B_12",
        "ICON_CLAN_B_13",
        "ICON_CLAN_B_14",
        "ICON_CLAN_B_15",
        "ICON_CLAN_B_16",
        "ICON_CLAN_B_17",
        "ICON_CLAN_B_18",
        "ICON_CLAN_B_19",
        "ICON_CLAN_B_20",
        "ICON_CLAN_B_21",
        "ICON_CLAN_B_22",
        "ICON_CLAN_B_23",
        "ICON_CLAN_B_24",
        "ICON_CLAN_B_25",
        "ICON_CLAN_B_26",
        "ICON_CLAN_B_27",
        "ICON_CLAN_B_28",
        "ICON_CLAN_B_29",
        "ICON_CLAN_B_30",
        "ICON_CLAN_B_31",
        "ICON_CLAN_B_32",
        "ICON_CLAN_B_33",
        "ICON_CLAN_B_34",
        "ICON_CLAN_B_35",
        "ICON_CLAN_B_36",
        "ICON_CLAN_B_37",
        "ICON_CLAN_B_38",
        "ICON_CLAN_B_39",
        "ICON_CLAN_B_40",
        "ICON_CLAN_B_41",
        "ICON_CLAN_B_42",
        "ICON_CLAN_B_43",
        "ICON_CLAN_B_44",
        "ICON_CLAN_B_45",
        "ICON_CLAN_B_46",
        "ICON_CLAN_B_47",
        "ICON_CLAN_B_48",
        "ICON_CLAN_B_49",
        "ICON_CLAN_B_50",
        null,
        "ICON_PROFILE_S_01",
        "ICON_PROFILE_S_02",
        "ICON_PROFILE_S_03",
        "ICON_PROFILE_S_04",
        "ICON_PROFILE_S_05",
        "ICON_PROFILE_S_06",
        "ICON_PROFILE_S_07",
        "ICON_PROFILE_S_08",
        "ICON_PROFILE_S_09",
        "ICON_PROFILE_S_10",
        "ICON_PROFILE_S_11",
        "ICON_PROFILE_S_12",
        "ICON_PROFILE_S_13",
        "ICON_PROFILE_S_14",
        "ICON_PROFILE_S_15",
        "ICON_PROFILE_S_16",
        "ICON_PROFILE_S_17",
        "ICON_PROFILE_S_18",
        "ICON_PROFILE_S_19",
        "ICON_PROFILE_S_20",
        "ICON_PROFILE_S_21",
        "ICON_PROFILE_S_22",
        "ICON_PROFILE_S_23",
        "ICON_PROFILE_S_24",
        "ICON_PROFILE_S_25",
        "ICON_PROFILE_S_26",
        "ICON_PROFILE_S_27",
        "ICON_PROFILE_S_28",
        "ICON_PROFILE_S_29",
        "ICON_PROFILE_S_30",
        "ICON_PROFILE_S_31",
        "ICON_PROFILE_S_32",
        "ICON_PROFILE_S_33",
        "ICON_PROFILE_S_34",
        "ICON_PROFILE_S_35",
        "ICON_PROFILE_S_36",
        "ICON_PROFILE_S_37",
        "ICON_PROFILE_S_38",
        "ICON_PROFILE_S_39",
        "ICON_PROFILE_S_40",
        "ICON_PROFILE_S_41",
        "ICON_PROFILE_S_42",
        "ICON_PROFILE_S_43",
        "ICON_PROFILE_S_44",
        "ICON_PROFILE_S_45",
        "ICON_PROFILE_S_46",
        "ICON_PROFILE_S_47",
        "ICON_PROFILE_S_48",
        "ICON_PROFILE_S_49",
        "ICON_PROFILE_S_50",
        null,
        "ICON_PROFILE_B_01",
        "ICON_PROFILE_B_02",
        "ICON_PROFILE_B_03",
        "ICON_PROFILE_B_04",
        "ICON_PROFILE_B_05",
        "ICON_PROFILE_B_06",
        "ICON_PROFILE_B_07",
        "ICON_PROFILE_B_08",
        "ICON_PROFILE_B_09",
        "ICON_PROFILE_B_10",
        "ICON_PROFILE_B_11",
        "ICON_PROFILE_B_12",
        "ICON_PROFILE_B_13",
        "ICON_PROFILE_B_14",
        "ICON_PROFILE_B_15",
        "ICON_PROFILE_B_16",
        "ICON_PROFILE_B_17",
        "ICON_PROFILE_B_18",
        "ICON_PROFILE_B_19",
        "ICON_PROFILE_B_20",
        "ICON_PROFILE_B_21",
        "ICON_PROFILE_B_22",
        "ICON_PROFILE_B_23",
        "ICON_PROFILE_B_24",
        "ICON_PROFILE_B_25",
        "ICON_PROFILE_B_26",
        "ICON_PROFILE_B_27",
        "ICON_PROFILE_B_28",
        "ICON_PROFILE_B_29",
        "ICON_PROFILE_B_30",
        "ICON_PROFILE_B_31",
        "ICON_PROFILE_B_32",
        "ICON_PROFILE_B_33",
        "ICON_PROFILE_B_34",
        "ICON_PROFILE_B_35",
        "ICON_PROFILE_B_36",
        "ICON_PROFILE_B_37",
        "ICON_PROFILE_B_38",
        "ICON_PROFILE_B_39",
        "ICON_PROFILE_B_40",
        "ICON_PROFILE_B_41",
        "ICON_PROFILE_B_42",
        "ICON_PROFILE_B_43",
        "ICON_PROFILE_B_44",
        "ICON_PROFILE_B_45",
        "ICON_PROFILE_B_46",
        "ICON_PROFILE_B_47",
        "ICON_PROFILE_B_48",
        "ICON_PROFILE_B_49",
        "ICON_PROFILE_B_50",
        "TIER_ICON_BRONZE",
        null,
        null,
        null,
        "EFF_HUD_EMP",
        "EFF_STATE_EMP",
        "EFF_HUD_AED",
        "EFF_AED_END",
        "EFF_AED_LOOP",
        "EFF_HUD_AED_SHOT",
        "NEXUS_OBJECT",
        "TRAP",
        "ADAM_ICON",
        null,
        "NEXUS_ICON",
        null,
        "PORTAL",
        "PORTAL_TRIGGER",
        "TURRET_TRIGGER",
        "DASH_TRIGGER",
        "EFF_GRAVITY_DEBUFF",
        "HK416_3RD",
        "HK416_1ST",
        "MSR_3RD",
        "MSR_1ST",
        "P90_3RD",
        "P90_1ST",
        "AK47_3RD_INVEN",
        "DOUBLEBARREL_3RD_INVEN",
        "KELTEC_RFB_3RD_INVEN",
        "KRISS_VECTOR_3RD_INVEN",
        "KSG15_3RD_INVEN",
        "AWP_3RD_INVEN",
        "DSR1_3RD",
        "DSR1_1ST",
        "DSR1_3RD_INVEN",
        "HK416_3RD_INVEN",
        "P90_3RD_INVEN",
        "MSR_3RD_INVEN",
        "EFF_EXTRA_ARMOUR",
        "IRENE_3RD",
        "IRENE_1ST",
        "IRENE_INVEN",
        "FIREMAN_3RD",
        "FIREMAN_1ST",
        "FIREMAN_INVEN",
        "EXTRAAMOUR_CARD",
        "PISTOL_CARD",
        null,
        "ADAM_CARD_S",
        null,
        "BULLETSHIELD_CARD_S",
        "DEVASTATOR_CARD_S",
        "EVASION_CARD_S",
        "FRAGGRENADE_CARD_S",
        "GRAVITYGRENADE_CARD_S",
        "HEALSHIELD_CARD_S",
        "KNOCKBACKGRENADE_CARD_S",
        "SLOWGRENADE_CARD_S",
        "SMARTTHUMB_CARD_S",
        "STUNGRENADE_CARD_S",
        "TELEPORTGRENADE_CARD_S",
        "UAV_CARD_S",
        "BIOTICWAVE_CARD_S",
        "FLASHBANG_CARD_S",
        "HEALTURRET_CARD_S",
        "GEARTURRET_CARD_S",
        "TURRET_CARD_S",
        "IMMUNITYFIELD_CARD_S",
        "EMP_CARD_S",
        "AED_CARD_S",
        "EXTRAAMOUR_CARD_S",
        "PISTOL_CARD_S",
        null,
        "CZ805_S01_CARD_S",
        "CZ805_S02_CARD_S",
        "CZ805_S03_CARD_S",
        "M4_S01_CARD_S",
        "M4_S02_CARD_S",
        "M4_S03_CARD_S",
        "RFB_S01_CARD_S",
        "RFB_S02_CARD_S",
        "RFB_S03_CARD_S",
        "SAR21_S01_CARD_S",
        "SAR21_S02_CARD_S",
        "SAR21_S03_CARD_S",
        "AK47_S01_CARD_S",
        "AWP_S01_CARD_S",
        "KRISSVECTOR_S01_CARD_S",
        "DOUBLEBARREL_S01_CARD_S",
        "EXTRAAMOUR_ICON",
        "PISTOL_ICON",
        null,
        "MEDIC_KIT",
        "MEDICKIT_CARD",
        "MEDICKIT_CARD_S",
        "MEDICKIT_ICON",
        "TIER_ICON_BRONZE_S",
        null,
        null,
        null,
        "ADAM_CARD_S01",
        "ADAM_CARD_S02",
        "IRENE_CARD_S01",
        "IRENE_CARD_S02",
        "SAM_CARD_S01",
        "SAM_CARD_S02",
        "HK416_S01_CARD",
        "P90_S01_CARD",
        "KSG15_S01_CARD",
        "DSR_S01_CARD",
        "IRENE_CARD_S01_S",
        "IRENE_CARD_S02_S",
        "SAM_CARD_S01_S",
        "SAM_CARD_S02_S",
        "HK416_S01_CARD_S",
        "P90_S01_CARD_S",
        "KSG15_S01_CARD_S",
        "DSR_S01_CARD_S",
        "IRENE_ICON",
        "SAM_ICON",
        "PORTAL_CARD",
        "PORTAL_CARD_S",
        "PORTAL_ICON",
        "IN_GAME_ADAM",
        "IN_GAME_IRENE",
        "IN_GAME_SAM",
        "KILL_CHAR_ADAM",
        "KILL_CHAR_IRENE",
        "KILL_CHAR_SAM",
        "FLARE_STORM_CARD",
        "FLARE_STORM_CARD_S",
        "FLARE_STORM_ICON",
        "AI_CONTROL",
        "AI_TDM",
        "AI_TDM_GEAR",
        "IN_GAME_AK47",
        "IN_GAME_AWP",
        "IN_GAME_CZ805",
        "IN_GAME_DOUBLE",
        "IN_GAME_DSR",
        "IN_GAME_HK416",
        "IN_GAME_M4A1",
        "IN_GAME_P90",
        "IN_GAME_VECTOR",
        "IN_GAME_KSG15",
        "BUY_ITEM",
        "CREATE_CLAN",
        "EFF_HUD_HEADSHOT",
        "AI_CONTROL_SNIPER",
        "AI_TDM_SNIPER",
        "AI_TDM_GEAR_SNIPER",
        "FW14_3RD",
        "FW14_1ST",
        "FW14_3RD_INVEN",
        "FW14_S01_CARD",
        "FW14_S02_CARD",
        "FW14_S03_CARD",
        "FW14_S01_CARD_S",
        "FW14_S02_CARD_S",
        "FW14_S03_CARD_S",
        "IN_GAME_FW14",
        "SHOP_GOLD_CARD_1",
        "SHOP_GOLD_CARD_2",
        "SHOP_GOLD_CARD_3",
        "SHOP_GEM_CARD_1",
        "SHOP_GEM_CARD_2",
        "SHOP_GEM_CARD_3",
        "SHOP_GEM_CARD_4",
        "SHOP_GEM_CARD_5",
        "SHOP_GEM_CARD_6",
        "MAP_ICON_PARCO",
        "MAP_ICON_GOMBAK",
        "MAP_ICON_OILSTATION",
        "KNIFE_CARD",
        "KNIFE_CARD_S",
        "KNIFE_ICON",
        "EXTRA_ARMOUR_SHIELD",
        "SPEEDKIT_CARD",
        "FIRE_POWER_CARD",
        "SPEEDKIT_CARD_S",
        "FIRE_POWER_CARD_S",
        "SPEEDKIT_ICON",
        "FIRE_POWER_ICON",
        "AI_OILSTATION",
        "AI_OILSTATION_SNIPER",
        "EFF_HUD_EVASION",
        "MVP_CHAR_ADAM",
        "MVP_CHAR_IRENE",
        "MVP_CHAR_SAM",
        "BASIC_BOX_ICON",
        "ADVANCE_BOX_ICON",
        "UNIQUE_BOX_ICON",
        "ROYAL_BOX_ICON",
        "EXOTIC_BOX_ICON",
        "DOUBLEBARREL_S02_CARD",
        "DOUBLEBARREL_S03_CARD",
        "MVP_BOX_ICON",
        "SKIN_VIEW_SCENE",
        "BOX_OPEN_SCENE",
        "TRAP_CARD",
        "TEAMSPEEDUP_CARD",
        "TRAP_CARD_S",
        "TEAMSPEEDUP_CARD_S",
        "TRAP_ICON",
        "TEAMSPEEDUP_ICON",
        "EFF_HUD_SPEED_KIT",
        "EFF_HUD_FIRE_POWER",
        "TIER_ICON_SILVER1",
        "TIER_ICON_SILVER2",
        "TIER_ICON_SILVER3",
        "TIER_ICON_GOLD1",
        "TIER_ICON_GOLD2",
        "TIER_ICON_GOLD3",
        "TIER_ICON_PLATINUM1",
        "TIER_ICON_PLATINUM2",
        "TIER_ICON_PLATINUM3",
        "TIER_ICON_DIAMOND1",
        "TIER_ICON_DIAMOND2",
        "TIER_ICON_DIAMOND3",
        "TIER_ICON_MASTER1",
        "TIER_ICON_MASTER2",
        "TIER_ICON_MASTER3",
        "TIER_ICON_GRAND_MASTER1",
        "TIER_ICON_GRAND_MASTER2",
        "TIER_ICON_GRAND_MASTER3",
        "TIER_ICON_THE_BLACK",
        "TIER_ICON_SILVER1_S",
        "TIER_ICON_SILVER2_S",
        "TIER_ICON_SILVER3_S",
        "TIER_ICON_GOLD1_S",
        "TIER_ICON_GOLD2_S",
        "TIER_ICON_GOLD3_S",
        "TIER_ICON_PLATINUM1_S",
        "TIER_ICON_PLATINUM2_S",
        "TIER_ICON_PLATINUM3_S",
        "TIER_ICON_DIAMOND1_S",
        "TIER_ICON_DIAMOND2_S",
        "TIER_ICON_DIAMOND3_S",
        "TIER_ICON_MASTER1_S",
        "TIER_ICON_MASTER2_S",
        "TIER_ICON_MASTER3_S",
        "TIER_ICON_GRAND_MASTER1_S",
        "TIER_ICON_GRAND_MASTER2_S",
        "TIER_ICON_GRAND_MASTER3_S",
        "TIER_ICON_THE_BLACK_S",
        "EFF_TRAP_DEBUFF",
        "TRAVIS_3RD",
        "TRAVIS_1ST",
        "TRAVIS_INVEN",
        "TRAVIS_CARD",
        "TRAVIS_CARD_S",
        "TRAVIS_ICON",
        "IN_GAME_TRAVIS",
        "KILL_CHAR_TRAVIS",
        "MVP_CHAR_TRAVIS",
        "TUTORIAL_INGAME_1",
        "TUTORIAL_INGAME_2",
        "TUTORIAL_INGAME_3",
        "TUTORIAL_INGAME_4",
        "TUTORIAL_INGAME_5",
        "TUTORIAL_INGAME_6",
        "TUTORIAL_INGAME_7",
        "TUTORIAL_INGAME_8",
        "TUTORIAL_INGAME_9",
        "TUTORIAL_INGAME_10",
        "TUTORIAL_INGAME_11",
        "TUTORIAL_INGAME_12",
        "TUTORIAL_INGAME_13",
        "TUTORIAL_INGAME_14",
        "TUTORIAL_INGAME_15",
        "AI_CONTROL_GOMBAK",
        "TIER_FLAG_ICON_BRONZE",
        "TIER_FLAG_ICON_SILVER1",
        "TIER_FLAG_ICON_SILVER2",
        "TIER_FLAG_ICON_SILVER3",
        "TIER_FLAG_ICON_GOLD1",
        "TIER_FLAG_ICON_GOLD2",
        "TIER_FLAG_ICON_GOLD3",
        "TIER_FLAG_ICON_PLATINUM1",
        "TIER_FLAG_ICON_PLATINUM2",
        "TIER_FLAG_ICON_PLATINUM3",
        "TIER_FLAG_ICON_DIAMOND1",
        "TIER_FLAG_ICON_DIAMOND2",
        "TIER_FLAG_ICON_DIAMOND3",
        "TIER_FLAG_ICON_MASTER1",
        "TIER_FLAG_ICON_MASTER2",
        "TIER_FLAG_ICON_MASTER3",
        "TIER_FLAG_ICON_GRAND_MASTER1",
        "TIER_FLAG_ICON_GRAND_MASTER2",
        "TIER_FLAG_ICON_GRAND_MASTER3",
        "TIER_FLAG_ICON_THE_BLACK",
        "AI_CONTROL_GOMBAK_1",
        "AI_CONTROL_GOMBAK_2",
        "AI_CONTROL_GOMBAK_3",
        "AI_OILSTATION_1",
        "AI_OILSTATION_2",
        "AI_OILSTATION_3",
        "UI_TOUCH",
        "ENUM_MAX"
      };

      /// <summary>
      /// Outside code reaches this constructor through the implicit int conversion below, which
      /// passes any int straight in with no range check, so codes outside the defined set, such as
      /// 5, -1 or 10000, can be represented and compared like defined ones.
      /// </summary>
      private RESOURCE_CODE(int value)
      {
          m_value = value;
      }

      /// <summary>
      /// Overwrites the wrapped value in place with no check that it names a code. Being a struct
      /// member, it changes only the variable it is called on: calling it on a local copy leaves
      /// the source untouched, while calling it directly on an array element such as GetValues()[i]
      /// changes that element of the shared static array.
      /// </summary>
      public void FastSet(int value)
      {
          m_value = value;
      }

      /// <summary>
      /// Compares only the wrapped ints, so two codes are equal whenever their numbers match, even
      /// if neither has a name; a code holding 5 equals another holding 5 although ToString prints
      /// "5" for both.
      /// </summary>
      public static bool operator == (RESOURCE_CODE obj1, RESOURCE_CODE obj2)
      {
          return obj1.m_value == obj2.m_value;
      }

      /// <summary>
      /// Declared as the negation of ==, since C# requires the two operators in pairs; any change
      /// to what counts as equal has to be made in ==, !=, Equals and GetHashCode together.
      /// </summary>
      public static bool operator != (RESOURCE_CODE obj1, RESOURCE_CODE obj2)
      {
          return obj1.m_value != obj2.m_value;
      }

      /// <summary>
      /// Object-level equality, used by collections and when a code is boxed; for two RESOURCE_CODE
      /// values it agrees with ==. A boxed int never matches, even with the same number: comparing
      /// a code holding 8 with (object)8 returns false, because the runtime type of the argument is
      /// Int32.
      /// </summary>
      public override bool Equals(object obj)
      {    
          // If parameter is null return false.
          if (obj == null)
          {
              return false;
          }
          
          // GetType boxes this struct and returns its exact runtime type; rejecting any other type
          // before the cast below keeps the unboxing from throwing InvalidCastException.
          if (GetType() != obj.GetType())
          {
              return false;
          }
          
          // After the type check the unboxing cannot fail, and the comparison that follows matches
          // == exactly.
          RESOURCE_CODE other = (RESOURCE_CODE)obj;
          return m_value == other.m_value;
      }

      /// <summary>
      /// Uses the wrapped int itself, so equal codes always hash equally, as Equals requires, and
      /// distinct codes get distinct hashes; a code holding 8 hashes to 8. This lets the type serve
      /// as a Dictionary or HashSet key with no collisions between codes.
      /// </summary>
      public override int GetHashCode()
      {
          return m_value;
      }

      /// <summary>
      /// Returns the name stored for this value in ms_nameList, so with the built-in table 0 prints
      /// "NONE" and 676 prints "ENUM_MAX"; after Initialize the text comes from the supplied array.
      /// WriteXml does not use this method; it writes the digits of m_value.
      /// </summary>
      public override string ToString()
      {
          // Values past the end of the name table, negative values and gaps (null slots) fall back
          // to the decimal text. A negative m_value fails the lower bound of this check, so
          // indexing is never reached with it.
          if(m_value >= 0 && ms_nameList.Length > m_value)
          {
              // Null slots mark unassigned values, such as index 5, and fall through to the digits
              // instead of returning null, so this method never returns null and GetStringValues
              // always yields text.
              if(ms_nameList[m_value] != null)
              {
                  return ms_nameList[m_value];
              }
          }
          return m_value.ToString();
      }

      /// <summary>
      /// Replaces all three lookup tables from one array in which each non-null entry's index
      /// becomes its value: { "A", null, "B" } gives A = 0 and B = 2, with 1 left unnamed. The
      /// const fields are compiled into callers and are not affected, so after this call a
      /// constant's number may carry a different name, or none, in the tables.
      /// </summary>
      public static void Initialize(string[] nameList)
      {
          // Built into a local first: if the array holds the same name twice, Add throws
          // ArgumentException before any static field is assigned, so the previous tables stay in
          // force. A null array throws NullReferenceException at nameList.Length, also before
          // anything changes.
          Dictionary<string, int> nameDictionary = new Dictionary<string, int>();
          
          for(int i = 0; i < nameList.Length; i++)
          {
              // Null entries are gaps, as in the built-in ms_nameList; skipping them keeps
              // unassigned indices out of the dictionary and therefore out of the new ms_enumList.
              if(nameList[i] != null)
              {
                  nameDictionary.Add(nameList[i], i);
              }
          }
          
          // The caller's array is stored by reference, not copied, so later writes to that array
          // change what ToString and GetKeys report, while the dictionary and ms_enumList keep the
          // names and values they were built from.
          ms_nameList = nameList;
          ms_nameDictionary = nameDictionary;
          // The new value list comes from the dictionary's enumeration and is not sorted, so
          // unlike the built-in array its order is that enumeration order. It includes ENUM_MAX
          // only if the supplied array contains that name.
          ms_enumList = nameDictionary.Select(x=>(RESOURCE_CODE)x.Value).ToArray<RESOURCE_CODE>();
      }

      /// <summary>
      /// Scans ms_nameList and collects each index whose slot holds a name, in ascending order,
      /// giving the defined values as plain ints: 0, 1, 2, 3, 4, 8, 9 and so on up to 676 with the
      /// built-in table. A new array is built on each call, so callers may change it freely, unlike
      /// the one returned by GetValues.
      /// </summary>
      public static int[] GetKeys()
      {
          List<int> keys = new List<int>();
          // The loop runs over every slot, gaps included, so its cost follows the length of the
          // table, 677 slots for the built-in one, rather than the number of names.
          for(int i = 0; i < ms_nameList.Length; i++)
          {
              if(ms_nameList[i] != null)
              {
                  keys.Add(i);
              }
          }
          return keys.ToArray<int>();
      } 

      /// <summary>
      /// Maps each entry of ms_enumList through ToString, so every element is a name as long as the
      /// two tables agree; a value in ms_enumList with no name in ms_nameList would show up as its
      /// digits. The order matches GetValues, and with the built-in tables the last element is
      /// "ENUM_MAX". A new array is returned on each call.
      /// </summary>
      public static string[] GetStringValues()
      {
          return ms_enumList.Select(x=>x.ToString()).ToArray<string>();
      }

      /// <summary>
      /// Returns the static array itself, not a copy: writing an element, or calling FastSet on
      /// one, changes what later GetValues and GetStringValues calls return, until Initialize
      /// replaces the array.
      /// </summary>
      public static RESOURCE_CODE[] GetValues()
      {
          return ms_enumList;
      }

      /// <summary>
      /// Accepts names only, with exact, case-sensitive matching: "NONE" yields 0 and true, while
      /// "0" or "none" yield false. ENUM_MAX parses like any other name and gives 676. A null
      /// argument makes ContainsKey throw ArgumentNullException instead of returning false.
      /// </summary>
      public static bool TryParse(string value, out RESOURCE_CODE result)
      {
          if(ms_nameDictionary.ContainsKey(value) == false)
          {
              // An out parameter must be assigned on every path; 0 is NONE, so a failed parse
              // gives the same value as parsing "NONE" and only the returned bool tells the two
              // apart.
              result = 0;
              return false;
          }
          
          // The int from the dictionary converts to a code through the implicit operator below;
          // the key was checked just above, so this lookup finds it.
          result = (RESOURCE_CODE)ms_nameDictionary[value];
          return true;
      }

      // -----------------------------------------------------------------------------
      // operator
      // -----------------------------------------------------------------------------

      public static implicit operator RESOURCE_CODE(int value)
      {
          // Being implicit, any int converts silently wherever a RESOURCE_CODE is expected, as
          // with the int literals in ms_enumList and result = 0 in TryParse. Nothing checks that
          // the value names a code, so 5 or 10000 convert just as 8 does.
          return new RESOURCE_CODE(value);
      }

      public static implicit operator int(RESOURCE_CODE value)
      {
          // The implicit unwrap lets a code be used as an array index, a switch value matched
          // against the int constants above, or an arithmetic operand; code + 1 gives an int,
          // which turns back into a code only through the other implicit operator.
          return value.m_value;
      }

      // -----------------------------------------------------------------------------
      // write-read
      // -----------------------------------------------------------------------------
      
      public void WriteXml(XmlWriter writer)
      {
          // Writes the number, not the name, as the element's text: a code holding 8 becomes "8"
          // and an unnamed 5 becomes "5". ReadXml reads this back because a digit string is not a
          // key in the dictionary and so goes to Convert.ToInt32; a stored value therefore keeps
          // its number even if Initialize later gives that number a different name.
          writer.WriteString(m_value.ToString());
      }

      public void ReadXml(XmlReader reader)
      {
          // ReadString returns the text content of the element the reader is on; the serializer
          // calls ReadXml positioned on this value's element.
          string tempValue = reader.ReadString();
          // Names are tried first, so XML holding a name such as "NONE" reads as 0 just as XML
          // holding "0" does, even though WriteXml itself only writes numbers.
          if (ms_nameDictionary.ContainsKey(tempValue) == true)
          {
              m_value = ms_nameDictionary[tempValue];
          }
          else
          {
              // Any text that is not a name must be a decimal int: "8" gives 8 and " 8 " with
              // spaces also gives 8, "" from an empty element throws FormatException, and
              // "99999999999" throws OverflowException. No range check follows, so a number
              // without a name is kept as it is.
              m_value = System.Convert.ToInt32(tempValue);
          }
          // Moves the reader past the element's end tag so the serializer continues at the
          // following node; leaving it out would leave the element only partly consumed for
          // whatever reads next.
          reader.Read();
      }

      /// <summary>
      /// Returns null, so this type supplies no schema of its own; the element content is just the
      /// number text written by WriteXml.
      /// </summary>
      public XmlSchema GetSchema()
      {
          return null;
      }

      /// <summary>
      /// The only instance state. It is public and writable, so code can set it directly without
      /// FastSet or the conversions, and binary serialization stores just this int. Equality,
      /// hashing, ToString and XML output all read it.
      /// </summary>
      public int m_value;
  }
}

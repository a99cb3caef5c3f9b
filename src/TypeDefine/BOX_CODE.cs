/*
 * Defines an enum-like value type for box codes: a struct that wraps a single int, carries named
 * integer constants, and keeps three static lookup tables that translate between codes and names.
 * The name list is indexed by code and holds null in unused slots, the dictionary maps each name
 * back to its code, and the value list holds every named code. ToString, GetKeys and
 * GetStringValues read the name list, while TryParse, ReadXml and ENUM_MAX read the dictionary.
 * Initialize can replace all three tables at run time from one name array, but the compile-time
 * constants stay as written. Values convert freely to and from int with no range check, and XML
 * serialization writes the number but reads either a name or a number.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq;
using System.Collections.Generic;

namespace TypeDefine
{
	/// <summary>
	/// Serializable, together with a single public int field, means the whole state of a value is
	/// m_value. The IXmlSerializable methods below take over XmlSerializer handling, so a BOX_CODE
	/// appears in XML as the text content of its element.
	/// </summary>
	[Serializable]
	public struct BOX_CODE : IXmlSerializable
	{
		/// <summary>
		/// Zero is also what default(BOX_CODE) and any unassigned field of this type hold, so an
		/// uninitialized value reads as NONE and prints as its name.
		/// </summary>
		public const int NONE = 0;
		/// <summary>
		/// Codes 2 and 3 have no constant. The name list holds null in those slots, so ToString
		/// prints them as digits and GetKeys, GetValues and TryParse never produce them.
		/// </summary>
		public const int BOX_1 = 1;
		
		/// <summary>
		/// BOX_2 through SUPER_MAGIC run from 4 to 12 without gaps, continuing after the two unused
		/// codes.
		/// </summary>
		public const int BOX_2 = 4;
		public const int BOX_3 = 5;
		public const int BOX_4 = 6;
		public const int BOX_5 = 7;
		/// <summary>
		/// SILVER_BOX, GOLD_BOX, MAGIC_BOX and GIANT_BOX here are single codes from 8 to 11. The
		/// tiered families with the same prefixes start much later, at 165, 192, 272 and 232, and
		/// are separate codes.
		/// </summary>
		public const int SILVER_BOX = 8;
		public const int GOLD_BOX = 9;
		public const int MAGIC_BOX = 10;
		public const int GIANT_BOX = 11;
		/// <summary>
		/// SUPER_MAGIC is the single code 12. The tiered family uses the longer SUPER_MAGIC_BOX
		/// prefix and starts at 331.
		/// </summary>
		public const int SUPER_MAGIC = 12;
		
		/// <summary>
		/// START_CHAR through START_FULL_BOX are 13 to 17. These and every later constant up to 311
		/// are consecutive, with no unused code in between.
		/// </summary>
		public const int START_CHAR = 13;
		public const int START_WAEPON = 14;
		public const int START_GEAR1 = 15;
		public const int START_GEAR2 = 16;
		public const int START_FULL_BOX = 17;
		/// <summary>
		/// FREE_BOX, MEDAL_BOX, MVP_BOX, SEASON_BOX, SILVER_BOX, GOLD_BOX, GIANT_BOX, MAGIC_BOX and
		/// SUPER_MAGIC_BOX each open with a base block of 20 consecutive codes in tier order:
		/// BRONZE, SILVER 1 to 3, GOLD 1 to 3, PLATINUM 1 to 3, DIAMOND 1 to 3, MASTER 1 to 3,
		/// GRAND_MASTER 1 to 3, then THE_BLACK. For FREE_BOX that block runs from 18 to 37.
		/// </summary>
		public const int FREE_BOX_BRONZE = 18;
		public const int FREE_BOX_SILVER_1 = 19;
		public const int FREE_BOX_SILVER_2 = 20;
		public const int FREE_BOX_SILVER_3 = 21;
		public const int FREE_BOX_GOLD_1 = 22;
		public const int FREE_BOX_GOLD_2 = 23;
		public const int FREE_BOX_GOLD_3 = 24;
		/// <summary>
		/// The FREE_BOX rare codes start at PLATINUM_1 and run from 38 to 50, thirteen codes. This
		/// family has no rare code for the bronze, silver or gold tiers, so base plus a fixed
		/// offset does not give the rare code here.
		/// </summary>
		public const int FREE_BOX_PLATINUM_1 = 25;
		public const int FREE_BOX_PLATINUM_2 = 26;
		public const int FREE_BOX_PLATINUM_3 = 27;
		public const int FREE_BOX_DIAMOND_1 = 28;
		public const int FREE_BOX_DIAMOND_2 = 29;
		public const int FREE_BOX_DIAMOND_3 = 30;
		public const int FREE_BOX_MASTER_1 = 31;
		public const int FREE_BOX_MASTER_2 = 32;
		public const int FREE_BOX_MASTER_3 = 33;
		public const int FREE_BOX_GRAND_MASTER_1 = 34;
		public const int FREE_BOX_GRAND_MASTER_2 = 35;
		public const int FREE_BOX_GRAND_MASTER_3 = 36;
		public const int FREE_BOX_THE_BLACK_ = 37;
		/// <summary>
		/// MEDAL_BOX base block, 51 to 70.
		/// </summary>
		public const int FREE_BOX_PLATINUM_1_RARE = 38;
		public const int FREE_BOX_PLATINUM_2_RARE = 39;
		public const int FREE_BOX_PLATINUM_3_RARE = 40;
		public const int FREE_BOX_DIAMOND_1_RARE = 41;
		public const int FREE_BOX_DIAMOND_2_RARE = 42;
		public const int FREE_BOX_DIAMOND_3_RARE = 43;
		public const int FREE_BOX_MASTER_1_RARE = 44;
		public const int FREE_BOX_MASTER_2_RARE = 45;
		public const int FREE_BOX_MASTER_3_RARE = 46;
		public const int FREE_BOX_GRAND_MASTER_1_RARE = 47;
		public const int FREE_BOX_GRAND_MASTER_2_RARE = 48;
		public const int FREE_BOX_GRAND_MASTER_3_RARE = 49;
		public const int FREE_BOX_THE_BLACK_RARE = 50;
		public const int MEDAL_BOX_BRONZE = 51;
		public const int MEDAL_BOX_SILVER_1 = 52;
		public const int MEDAL_BOX_SILVER_2 = 53;
		public const int MEDAL_BOX_SILVER_3 = 54;
		public const int MEDAL_BOX_GOLD_1 = 55;
		public const int MEDAL_BOX_GOLD_2 = 56;
		public const int MEDAL_BOX_GOLD_3 = 57;
		/// <summary>
		/// The MEDAL_BOX rare codes cover every tier, 71 to 90, in the same order as the base
		/// block. Within this family a base code plus 20 gives its rare code; for example
		/// MEDAL_BOX_GOLD_1 is 55 and MEDAL_BOX_GOLD_1_RARE is 75.
		/// </summary>
		public const int MEDAL_BOX_PLATINUM_1 = 58;
		public const int MEDAL_BOX_PLATINUM_2 = 59;
		public const int MEDAL_BOX_PLATINUM_3 = 60;
		public const int MEDAL_BOX_DIAMOND_1 = 61;
		public const int MEDAL_BOX_DIAMOND_2 = 62;
		public const int MEDAL_BOX_DIAMOND_3 = 63;
		public const int MEDAL_BOX_MASTER_1 = 64;
		public const int MEDAL_BOX_MASTER_2 = 65;
		public const int MEDAL_BOX_MASTER_3 = 66;
		public const int MEDAL_BOX_GRAND_MASTER_1 = 67;
		public const int MEDAL_BOX_GRAND_MASTER_2 = 68;
		public const int MEDAL_BOX_GRAND_MASTER_3 = 69;
		public const int MEDAL_BOX_THE_BLACK = 70;
		public const int MEDAL_BOX_BRONZE_RARE = 71;
		public const int MEDAL_BOX_SILVER_1_RARE = 72;
		public const int MEDAL_BOX_SILVER_2_RARE = 73;
		public const int MEDAL_BOX_SILVER_3_RARE = 74;
		public const int MEDAL_BOX_GOLD_1_RARE = 75;
		public const int MEDAL_BOX_GOLD_2_RARE = 76;
		public const int MEDAL_BOX_GOLD_3_RARE = 77;
		/// <summary>
		/// MVP_BOX base block, 91 to 110.
		/// </summary>
		public const int MEDAL_BOX_PLATINUM_1_RARE = 78;
		public const int MEDAL_BOX_PLATINUM_2_RARE = 79;
		public const int MEDAL_BOX_PLATINUM_3_RARE = 80;
		public const int MEDAL_BOX_DIAMOND_1_RARE = 81;
		public const int MEDAL_BOX_DIAMOND_2_RARE = 82;
		public const int MEDAL_BOX_DIAMOND_3_RARE = 83;
		public const int MEDAL_BOX_MASTER_1_RARE = 84;
		public const int MEDAL_BOX_MASTER_2_RARE = 85;
		public const int MEDAL_BOX_MASTER_3_RARE = 86;
		public const int MEDAL_BOX_GRAND_MASTER_1_RARE = 87;
		public const int MEDAL_BOX_GRAND_MASTER_2_RARE = 88;
		public const int MEDAL_BOX_GRAND_MASTER_3_RARE = 89;
		public const int MEDAL_BOX_THE_BLACK_RARE = 90;
		public const int MVP_BOX_BRONZE = 91;
		public const int MVP_BOX_SILVER_1 = 92;
		public const int MVP_BOX_SILVER_2 = 93;
		public const int MVP_BOX_SILVER_3 = 94;
		public const int MVP_BOX_GOLD_1 = 95;
		public const int MVP_BOX_GOLD_2 = 96;
		public const int MVP_BOX_GOLD_3 = 97;
		/// <summary>
		/// The MVP_BOX rare codes begin at MASTER_1, so only seven exist, 111 to 117, and
		/// SEASON_BOX follows directly at 118.
		/// </summary>
		public const int MVP_BOX_PLATINUM_1 = 98;
		public const int MVP_BOX_PLATINUM_2 = 99;
		public const int MVP_BOX_PLATINUM_3 = 100;
		public const int MVP_BOX_DIAMOND_1 = 101;
		public const int MVP_BOX_DIAMOND_2 = 102;
		public const int MVP_BOX_DIAMOND_3 = 103;
		public const int MVP_BOX_MASTER_1 = 104;
		/// <summary>
		/// SEASON_BOX base block, 118 to 137.
		/// </summary>
		public const int MVP_BOX_MASTER_2 = 105;
		public const int MVP_BOX_MASTER_3 = 106;
		public const int MVP_BOX_GRAND_MASTER_1 = 107;
		public const int MVP_BOX_GRAND_MASTER_2 = 108;
		public const int MVP_BOX_GRAND_MASTER_3 = 109;
		public const int MVP_BOX_THE_BLACK = 110;
		public const int MVP_BOX_MASTER_1_RARE = 111;
		public const int MVP_BOX_MASTER_2_RARE = 112;
		public const int MVP_BOX_MASTER_3_RARE = 113;
		public const int MVP_BOX_GRAND_MASTER_1_RARE = 114;
		public const int MVP_BOX_GRAND_MASTER_2_RARE = 115;
		public const int MVP_BOX_GRAND_MASTER_3_RARE = 116;
		public const int MVP_BOX_THE_BLACK_RARE = 117;
		public const int SEASON_BOX_BRONZE = 118;
		public const int SEASON_BOX_SILVER_1 = 119;
		public const int SEASON_BOX_SILVER_2 = 120;
		public const int SEASON_BOX_SILVER_3 = 121;
		public const int SEASON_BOX_GOLD_1 = 122;
		public const int SEASON_BOX_GOLD_2 = 123;
		public const int SEASON_BOX_GOLD_3 = 124;
		/// <summary>
		/// The SEASON_BOX rare block covers every tier, 138 to 157, so base plus 20 gives the rare
		/// code; SEASON_BOX_BRONZE is 118 and SEASON_BOX_BRONZE_RARE is 138.
		/// </summary>
		public const int SEASON_BOX_PLATINUM_1 = 125;
		public const int SEASON_BOX_PLATINUM_2 = 126;
		public const int SEASON_BOX_PLATINUM_3 = 127;
		public const int SEASON_BOX_DIAMOND_1 = 128;
		public const int SEASON_BOX_DIAMOND_2 = 129;
		public const int SEASON_BOX_DIAMOND_3 = 130;
		public const int SEASON_BOX_MASTER_1 = 131;
		public const int SEASON_BOX_MASTER_2 = 132;
		public const int SEASON_BOX_MASTER_3 = 133;
		public const int SEASON_BOX_GRAND_MASTER_1 = 134;
		public const int SEASON_BOX_GRAND_MASTER_2 = 135;
		public const int SEASON_BOX_GRAND_MASTER_3 = 136;
		public const int SEASON_BOX_THE_BLACK = 137;
		public const int SEASON_BOX_BRONZE_RARE = 138;
		public const int SEASON_BOX_SILVER_1_RARE = 139;
		public const int SEASON_BOX_SILVER_2_RARE = 140;
		public const int SEASON_BOX_SILVER_3_RARE = 141;
		public const int SEASON_BOX_GOLD_1_RARE = 142;
		public const int SEASON_BOX_GOLD_2_RARE = 143;
		public const int SEASON_BOX_GOLD_3_RARE = 144;
		/// <summary>
		/// SEASON_BOX also has EPIC codes. They cover only MASTER, GRAND_MASTER and THE_BLACK,
		/// seven codes from 158 to 164.
		/// </summary>
		public const int SEASON_BOX_PLATINUM_1_RARE = 145;
		public const int SEASON_BOX_PLATINUM_2_RARE = 146;
		public const int SEASON_BOX_PLATINUM_3_RARE = 147;
		public const int SEASON_BOX_DIAMOND_1_RARE = 148;
		public const int SEASON_BOX_DIAMOND_2_RARE = 149;
		public const int SEASON_BOX_DIAMOND_3_RARE = 150;
		public const int SEASON_BOX_MASTER_1_RARE = 151;
		/// <summary>
		/// SILVER_BOX base block, 165 to 184. These codes are unrelated in value to the single
		/// SILVER_BOX constant at 8.
		/// </summary>
		public const int SEASON_BOX_MASTER_2_RARE = 152;
		public const int SEASON_BOX_MASTER_3_RARE = 153;
		public const int SEASON_BOX_GRAND_MASTER_1_RARE = 154;
		public const int SEASON_BOX_GRAND_MASTER_2_RARE = 155;
		public const int SEASON_BOX_GRAND_MASTER_3_RARE = 156;
		public const int SEASON_BOX_THE_BLACK_RARE = 157;
		public const int SEASON_BOX_MASTER_1_EPIC = 158;
		public const int SEASON_BOX_MASTER_2_EPIC = 159;
		public const int SEASON_BOX_MASTER_3_EPIC = 160;
		public const int SEASON_BOX_GRAND_MASTER_1_EPIC = 161;
		public const int SEASON_BOX_GRAND_MASTER_2_EPIC = 162;
		public const int SEASON_BOX_GRAND_MASTER_3_EPIC = 163;
		public const int SEASON_BOX_THE_BLACK_EPIC = 164;
		public const int SILVER_BOX_BRONZE = 165;
		public const int SILVER_BOX_SILVER_1 = 166;
		public const int SILVER_BOX_SILVER_2 = 167;
		public const int SILVER_BOX_SILVER_3 = 168;
		public const int SILVER_BOX_GOLD_1 = 169;
		public const int SILVER_BOX_GOLD_2 = 170;
		public const int SILVER_BOX_GOLD_3 = 171;
		/// <summary>
		/// Like MVP_BOX, the SILVER_BOX rare codes start at MASTER_1: seven codes, 185 to 191.
		/// </summary>
		public const int SILVER_BOX_PLATINUM_1 = 172;
		public const int SILVER_BOX_PLATINUM_2 = 173;
		public const int SILVER_BOX_PLATINUM_3 = 174;
		public const int SILVER_BOX_DIAMOND_1 = 175;
		public const int SILVER_BOX_DIAMOND_2 = 176;
		public const int SILVER_BOX_DIAMOND_3 = 177;
		public const int SILVER_BOX_MASTER_1 = 178;
		/// <summary>
		/// GOLD_BOX base block, 192 to 211.
		/// </summary>
		public const int SILVER_BOX_MASTER_2 = 179;
		public const int SILVER_BOX_MASTER_3 = 180;
		public const int SILVER_BOX_GRAND_MASTER_1 = 181;
		public const int SILVER_BOX_GRAND_MASTER_2 = 182;
		public const int SILVER_BOX_GRAND_MASTER_3 = 183;
		public const int SILVER_BOX_THE_BLACK = 184;
		public const int SILVER_BOX_MASTER_1_RARE = 185;
		public const int SILVER_BOX_MASTER_2_RARE = 186;
		public const int SILVER_BOX_MASTER_3_RARE = 187;
		public const int SILVER_BOX_GRAND_MASTER_1_RARE = 188;
		public const int SILVER_BOX_GRAND_MASTER_2_RARE = 189;
		public const int SILVER_BOX_GRAND_MASTER_3_RARE = 190;
		public const int SILVER_BOX_THE_BLACK_RARE = 191;
		public const int GOLD_BOX_BRONZE = 192;
		public const int GOLD_BOX_SILVER_1 = 193;
		public const int GOLD_BOX_SILVER_2 = 194;
		public const int GOLD_BOX_SILVER_3 = 195;
		public const int GOLD_BOX_GOLD_1 = 196;
		public const int GOLD_BOX_GOLD_2 = 197;
		public const int GOLD_BOX_GOLD_3 = 198;
		/// <summary>
		/// The GOLD_BOX rare block covers all 20 tiers, 212 to 231, so GOLD_BOX_GOLD_1 at 196 pairs
		/// with GOLD_BOX_GOLD_1_RARE at 216.
		/// </summary>
		public const int GOLD_BOX_PLATINUM_1 = 199;
		public const int GOLD_BOX_PLATINUM_2 = 200;
		public const int GOLD_BOX_PLATINUM_3 = 201;
		public const int GOLD_BOX_DIAMOND_1 = 202;
		public const int GOLD_BOX_DIAMOND_2 = 203;
		public const int GOLD_BOX_DIAMOND_3 = 204;
		public const int GOLD_BOX_MASTER_1 = 205;
		public const int GOLD_BOX_MASTER_2 = 206;
		public const int GOLD_BOX_MASTER_3 = 207;
		public const int GOLD_BOX_GRAND_MASTER_1 = 208;
		public const int GOLD_BOX_GRAND_MASTER_2 = 209;
		public const int GOLD_BOX_GRAND_MASTER_3 = 210;
		public const int GOLD_BOX_THE_BLACK = 211;
		public const int GOLD_BOX_BRONZE_RARE = 212;
		public const int GOLD_BOX_SILVER_1_RARE = 213;
		public const int GOLD_BOX_SILVER_2_RARE = 214;
		public const int GOLD_BOX_SILVER_3_RARE = 215;
		public const int GOLD_BOX_GOLD_1_RARE = 216;
		public const int GOLD_BOX_GOLD_2_RARE = 217;
		public const int GOLD_BOX_GOLD_3_RARE = 218;
		/// <summary>
		/// GIANT_BOX base block, 232 to 251. It comes before MAGIC_BOX in value, although the
		/// single GIANT_BOX code 11 comes after MAGIC_BOX 10.
		/// </summary>
		public const int GOLD_BOX_PLATINUM_1_RARE = 219;
		public const int GOLD_BOX_PLATINUM_2_RARE = 220;
		public const int GOLD_BOX_PLATINUM_3_RARE = 221;
		public const int GOLD_BOX_DIAMOND_1_RARE = 222;
		public const int GOLD_BOX_DIAMOND_2_RARE = 223;
		public const int GOLD_BOX_DIAMOND_3_RARE = 224;
		public const int GOLD_BOX_MASTER_1_RARE = 225;
		public const int GOLD_BOX_MASTER_2_RARE = 226;
		public const int GOLD_BOX_MASTER_3_RARE = 227;
		public const int GOLD_BOX_GRAND_MASTER_1_RARE = 228;
		public const int GOLD_BOX_GRAND_MASTER_2_RARE = 229;
		public const int GOLD_BOX_GRAND_MASTER_3_RARE = 230;
		public const int GOLD_BOX_THE_BLACK_RARE = 231;
		public const int GIANT_BOX_BRONZE = 232;
		public const int GIANT_BOX_SILVER_1 = 233;
		public const int GIANT_BOX_SILVER_2 = 234;
		public const int GIANT_BOX_SILVER_3 = 235;
		public const int GIANT_BOX_GOLD_1 = 236;
		public const int GIANT_BOX_GOLD_2 = 237;
		public const int GIANT_BOX_GOLD_3 = 238;
		/// <summary>
		/// The GIANT_BOX rare block, 252 to 271, has one entry per tier, as in GOLD_BOX.
		/// </summary>
		public const int GIANT_BOX_PLATINUM_1 = 239;
		public const int GIANT_BOX_PLATINUM_2 = 240;
		public const int GIANT_BOX_PLATINUM_3 = 241;
		public const int GIANT_BOX_DIAMOND_1 = 242;
		public const int GIANT_BOX_DIAMOND_2 = 243;
		public const int GIANT_BOX_DIAMOND_3 = 244;
		public const int GIANT_BOX_MASTER_1 = 245;
		public const int GIANT_BOX_MASTER_2 = 246;
		public const int GIANT_BOX_MASTER_3 = 247;
		public const int GIANT_BOX_GRAND_MASTER_1 = 248;
		public const int GIANT_BOX_GRAND_MASTER_2 = 249;
		public const int GIANT_BOX_GRAND_MASTER_3 = 250;
		public const int GIANT_BOX_THE_BLACK = 251;
		public const int GIANT_BOX_BRONZE_RARE = 252;
		public const int GIANT_BOX_SILVER_1_RARE = 253;
		public const int GIANT_BOX_SILVER_2_RARE = 254;
		public const int GIANT_BOX_SILVER_3_RARE = 255;
		public const int GIANT_BOX_GOLD_1_RARE = 256;
		public const int GIANT_BOX_GOLD_2_RARE = 257;
		public const int GIANT_BOX_GOLD_3_RARE = 258;
		/// <summary>
		/// MAGIC_BOX base block, 272 to 291.
		/// </summary>
		public const int GIANT_BOX_PLATINUM_1_RARE = 259;
		public const int GIANT_BOX_PLATINUM_2_RARE = 260;
		public const int GIANT_BOX_PLATINUM_3_RARE = 261;
		public const int GIANT_BOX_DIAMOND_1_RARE = 262;
		public const int GIANT_BOX_DIAMOND_2_RARE = 263;
		public const int GIANT_BOX_DIAMOND_3_RARE = 264;
		public const int GIANT_BOX_MASTER_1_RARE = 265;
		public const int GIANT_BOX_MASTER_2_RARE = 266;
		public const int GIANT_BOX_MASTER_3_RARE = 267;
		public const int GIANT_BOX_GRAND_MASTER_1_RARE = 268;
		public const int GIANT_BOX_GRAND_MASTER_2_RARE = 269;
		public const int GIANT_BOX_GRAND_MASTER_3_RARE = 270;
		public const int GIANT_BOX_THE_BLACK_RARE = 271;
		public const int MAGIC_BOX_BRONZE = 272;
		public const int MAGIC_BOX_SILVER_1 = 273;
		public const int MAGIC_BOX_SILVER_2 = 274;
		public const int MAGIC_BOX_SILVER_3 = 275;
		public const int MAGIC_BOX_GOLD_1 = 276;
		public const int MAGIC_BOX_GOLD_2 = 277;
		public const int MAGIC_BOX_GOLD_3 = 278;
		/// <summary>
		/// The MAGIC_BOX rare block, 292 to 311, is the last range before the first four-code gap.
		/// </summary>
		public const int MAGIC_BOX_PLATINUM_1 = 279;
		public const int MAGIC_BOX_PLATINUM_2 = 280;
		public const int MAGIC_BOX_PLATINUM_3 = 281;
		public const int MAGIC_BOX_DIAMOND_1 = 282;
		public const int MAGIC_BOX_DIAMOND_2 = 283;
		public const int MAGIC_BOX_DIAMOND_3 = 284;
		public const int MAGIC_BOX_MASTER_1 = 285;
		public const int MAGIC_BOX_MASTER_2 = 286;
		public const int MAGIC_BOX_MASTER_3 = 287;
		public const int MAGIC_BOX_GRAND_MASTER_1 = 288;
		public const int MAGIC_BOX_GRAND_MASTER_2 = 289;
		public const int MAGIC_BOX_GRAND_MASTER_3 = 290;
		public const int MAGIC_BOX_THE_BLACK = 291;
		public const int MAGIC_BOX_BRONZE_RARE = 292;
		public const int MAGIC_BOX_SILVER_1_RARE = 293;
		public const int MAGIC_BOX_SILVER_2_RARE = 294;
		public const int MAGIC_BOX_SILVER_3_RARE = 295;
		public const int MAGIC_BOX_GOLD_1_RARE = 296;
		public const int MAGIC_BOX_GOLD_2_RARE = 297;
		public const int MAGIC_BOX_GOLD_3_RARE = 298;
		public const int MAGIC_BOX_PLATINUM_1_RARE = 299;
		public const int MAGIC_BOX_PLATINUM_2_RARE = 300;
		public const int MAGIC_BOX_PLATINUM_3_RARE = 301;
		public const int MAGIC_BOX_DIAMOND_1_RARE = 302;
		public const int MAGIC_BOX_DIAMOND_2_RARE = 303;
		public const int MAGIC_BOX_DIAMOND_3_RARE = 304;
		public const int MAGIC_BOX_MASTER_1_RARE = 305;
		public const int MAGIC_BOX_MASTER_2_RARE = 306;
		public const int MAGIC_BOX_MASTER_3_RARE = 307;
		public const int MAGIC_BOX_GRAND_MASTER_1_RARE = 308;
		public const int MAGIC_BOX_GRAND_MASTER_2_RARE = 309;
		public const int MAGIC_BOX_GRAND_MASTER_3_RARE = 310;
		public const int MAGIC_BOX_THE_BLACK_RARE = 311;
		/// <summary>
		/// Codes 312 to 315 are skipped, and the name list holds four nulls there. The MAGIC_BOX
		/// EPIC codes begin at GOLD_2 with 316 and end with THE_BLACK at 330, fifteen codes.
		/// </summary>
		public const int MAGIC_BOX_GOLD_2_EPIC = 316;
		public const int MAGIC_BOX_GOLD_3_EPIC = 317;
		public const int MAGIC_BOX_PLATINUM_1_EPIC = 318;
		public const int MAGIC_BOX_PLATINUM_2_EPIC = 319;
		public const int MAGIC_BOX_PLATINUM_3_EPIC = 320;
		public const int MAGIC_BOX_DIAMOND_1_EPIC = 321;
		public const int MAGIC_BOX_DIAMOND_2_EPIC = 322;
		public const int MAGIC_BOX_DIAMOND_3_EPIC = 323;
		public const int MAGIC_BOX_MASTER_1_EPIC = 324;
		public const int MAGIC_BOX_MASTER_2_EPIC = 325;
		public const int MAGIC_BOX_MASTER_3_EPIC = 326;
		public const int MAGIC_BOX_GRAND_MASTER_1_EPIC = 327;
		public const int MAGIC_BOX_GRAND_MASTER_2_EPIC = 328;
		public const int MAGIC_BOX_GRAND_MASTER_3_EPIC = 329;
		public const int MAGIC_BOX_THE_BLACK_EPIC = 330;
		/// <summary>
		/// SUPER_MAGIC_BOX base block, 331 to 350.
		/// </summary>
		public const int SUPER_MAGIC_BOX_BRONZE = 331;
		public const int SUPER_MAGIC_BOX_SILVER_1 = 332;
		public const int SUPER_MAGIC_BOX_SILVER_2 = 333;
		public const int SUPER_MAGIC_BOX_SILVER_3 = 334;
		public const int SUPER_MAGIC_BOX_GOLD_1 = 335;
		public const int SUPER_MAGIC_BOX_GOLD_2 = 336;
		public const int SUPER_MAGIC_BOX_GOLD_3 = 337;
		public const int SUPER_MAGIC_BOX_PLATINUM_1 = 338;
		public const int SUPER_MAGIC_BOX_PLATINUM_2 = 339;
		public const int SUPER_MAGIC_BOX_PLATINUM_3 = 340;
		public const int SUPER_MAGIC_BOX_DIAMOND_1 = 341;
		public const int SUPER_MAGIC_BOX_DIAMOND_2 = 342;
		public const int SUPER_MAGIC_BOX_DIAMOND_3 = 343;
		public const int SUPER_MAGIC_BOX_MASTER_1 = 344;
		public const int SUPER_MAGIC_BOX_MASTER_2 = 345;
		public const int SUPER_MAGIC_BOX_MASTER_3 = 346;
		public const int SUPER_MAGIC_BOX_GRAND_MASTER_1 = 347;
		public const int SUPER_MAGIC_BOX_GRAND_MASTER_2 = 348;
		public const int SUPER_MAGIC_BOX_GRAND_MASTER_3 = 349;
		public const int SUPER_MAGIC_BOX_THE_BLACK = 350;
		/// <summary>
		/// The SUPER_MAGIC_BOX rare block covers every tier, 351 to 370.
		/// </summary>
		public const int SUPER_MAGIC_BOX_BRONZE_RARE = 351;
		public const int SUPER_MAGIC_BOX_SILVER_1_RARE = 352;
		public const int SUPER_MAGIC_BOX_SILVER_2_RARE = 353;
		public const int SUPER_MAGIC_BOX_SILVER_3_RARE = 354;
		public const int SUPER_MAGIC_BOX_GOLD_1_RARE = 355;
		public const int SUPER_MAGIC_BOX_GOLD_2_RARE = 356;
		public const int SUPER_MAGIC_BOX_GOLD_3_RARE = 357;
		public const int SUPER_MAGIC_BOX_PLATINUM_1_RARE = 358;
		public const int SUPER_MAGIC_BOX_PLATINUM_2_RARE = 359;
		public const int SUPER_MAGIC_BOX_PLATINUM_3_RARE = 360;
		public const int SUPER_MAGIC_BOX_DIAMOND_1_RARE = 361;
		public const int SUPER_MAGIC_BOX_DIAMOND_2_RARE = 362;
		public const int SUPER_MAGIC_BOX_DIAMOND_3_RARE = 363;
		public const int SUPER_MAGIC_BOX_MASTER_1_RARE = 364;
		public const int SUPER_MAGIC_BOX_MASTER_2_RARE = 365;
		public const int SUPER_MAGIC_BOX_MASTER_3_RARE = 366;
		public const int SUPER_MAGIC_BOX_GRAND_MASTER_1_RARE = 367;
		public const int SUPER_MAGIC_BOX_GRAND_MASTER_2_RARE = 368;
		public const int SUPER_MAGIC_BOX_GRAND_MASTER_3_RARE = 369;
		public const int SUPER_MAGIC_BOX_THE_BLACK_RARE = 370;
		/// <summary>
		/// Four codes, 371 to 374, are again unused. The SUPER_MAGIC_BOX EPIC range then mirrors
		/// MAGIC_BOX's: it starts at GOLD_2 with 375 and ends with THE_BLACK at 389.
		/// </summary>
		public const int SUPER_MAGIC_BOX_GOLD_2_EPIC = 375;
		public const int SUPER_MAGIC_BOX_GOLD_3_EPIC = 376;
		public const int SUPER_MAGIC_BOX_PLATINUM_1_EPIC = 377;
		public const int SUPER_MAGIC_BOX_PLATINUM_2_EPIC = 378;
		public const int SUPER_MAGIC_BOX_PLATINUM_3_EPIC = 379;
		public const int SUPER_MAGIC_BOX_DIAMOND_1_EPIC = 380;
		public const int SUPER_MAGIC_BOX_DIAMOND_2_EPIC = 381;
		public const int SUPER_MAGIC_BOX_DIAMOND_3_EPIC = 382;
		public const int SUPER_MAGIC_BOX_MASTER_1_EPIC = 383;
		public const int SUPER_MAGIC_BOX_MASTER_2_EPIC = 384;
		public const int SUPER_MAGIC_BOX_MASTER_3_EPIC = 385;
		public const int SUPER_MAGIC_BOX_GRAND_MASTER_1_EPIC = 386;
		public const int SUPER_MAGIC_BOX_GRAND_MASTER_2_EPIC = 387;
		public const int SUPER_MAGIC_BOX_GRAND_MASTER_3_EPIC = 388;
		public const int SUPER_MAGIC_BOX_THE_BLACK_EPIC = 389;
		/// <summary>
		/// TEST_FULL_BOX and TUTORIAL_BOX are the last two constants. The tables also carry
		/// ENUM_MAX at 392, one past TUTORIAL_BOX; it has no constant and is read through the
		/// ENUM_MAX property.
		/// </summary>
		public const int TEST_FULL_BOX = 390;
		public const int TUTORIAL_BOX = 391;
		
		
		/// <summary>
		/// This is the only instance state. It is public and mutable, so other code can read or
		/// write it directly as well as through the int conversions and FastSet. Any int is
		/// accepted, including negatives and codes with no name.
		/// </summary>
		public int m_value;

		/// <summary>
		/// Private, so outside code builds values only through the implicit conversion from int or
		/// through default, which gives 0.
		/// </summary>
		private BOX_CODE(int value)
		{
			m_value = value;
		}

		/// <summary>
		/// Read from the name dictionary rather than from a constant, so after Initialize it
		/// reflects the new table; with the built-in table it is 392. GetKeys, GetValues and
		/// TryParse treat this entry like any other name, so it shows up among their results.
		/// </summary>
		public static int ENUM_MAX
		{
			get
			{
				// Uses the indexer, not TryGetValue, so if a list passed to Initialize has no
				// ENUM_MAX name, every read throws KeyNotFoundException instead of returning 0.
				return ms_nameDictionary["ENUM_MAX"];
			}
		}

		/// <summary>
		/// Replaces all three lookup tables from one array. The index of each name in that array is
		/// its code, and null marks an unused code. The array must not be null. The constants above
		/// are not touched, so a list whose positions differ from them leaves each constant naming
		/// a different entry than its own name suggests.
		/// </summary>
		public static void Initialize(string[] nameList)
		{
			// The new dictionary is filled before any field is assigned, so an exception while
			// building it leaves the existing tables in use.
			var dic = new Dictionary<string, int>();
			// Each non-null slot i becomes an entry from name to i. For example, the list {"NONE",
			// null, "A"} yields NONE→0 and A→2, and code 1 is left without a name.
			for (int i = 0; i < nameList.Length; i++)
			{
				// Null slots are skipped, so their index never appears in the dictionary, the
				// value list or GetKeys.
				if (nameList[i] != null)
				{
					// Add is used rather than the indexer, so a name listed twice throws
					// ArgumentException here instead of silently keeping the later index.
					dic.Add(nameList[i], i);
				}
			}
			
			// The caller's array is stored by reference, so later writes into that array change
			// what ToString and GetKeys report.
			ms_nameList = nameList;
			// From this point on, TryParse, ReadXml and ENUM_MAX see the new names.
			ms_nameDictionary = dic;
			// The value list is derived from the dictionary, so it holds one entry per non-null
			// name, ENUM_MAX included if present. Each cast goes through the implicit int
			// conversion.
			ms_enumList = ms_nameDictionary.Select(x => (BOX_CODE)(x.Value)).ToArray();
		}

		
		/// <summary>
		/// Rebuilds the list of named codes on every call by scanning the name list by index, so
		/// the result is in ascending order and skips the null gaps. With the built-in table it
		/// starts 0, 1, 4 and ends 390, 391, 392, the last being ENUM_MAX.
		/// </summary>
		public static int[] GetKeys()
		{
			List<int> keyList = new List<int>();
			for (int i = 0; i < ms_nameList.Length; i++)
			{
				// A null slot means the code has no name; for example, indices 2 and 3 are left
				// out.
				if (ms_nameList[i] != null)
				{
					// The index itself is the code, because the name list has one slot per code.
					keyList.Add(i);
				}
			}

			// A new array is returned on each call, so callers may change it without affecting
			// this type.
			return keyList.ToArray();
		}
		
		
		/// <summary>
		/// Converts each stored value back through ToString, which looks the code up in the name
		/// list. The result follows the order of the value list, and a value whose code has no name
		/// in the current name list comes out as digits.
		/// </summary>
		public static string[] GetStringValues()
		{
			// Runs LINQ over the shared value list and returns a new array on each call.
			return ms_enumList.Select(x => x.ToString()).ToArray();
		}

		
		/// <summary>
		/// Returns the static array itself, not a copy. Writing to an element of the result changes
		/// what every later caller of GetValues sees, though not the names or the dictionary.
		/// </summary>
		public static BOX_CODE[] GetValues()
		{
			return ms_enumList;
		}

		
		/// <summary>
		/// Matches the text against names only, using the dictionary's default string comparer,
		/// which is case-sensitive: "NONE" gives 0 but "none" fails. A numeric string such as "9"
		/// fails too, unlike in ReadXml. A null value makes ContainsKey throw
		/// ArgumentNullException.
		/// </summary>
		public static bool TryParse(string value, out BOX_CODE result)
		{
			if (!ms_nameDictionary.ContainsKey(value))
			{
				// The out parameter must be assigned on every path. Here 0 converts implicitly to
				// NONE, so a failed parse leaves the same value as a successful parse of "NONE",
				// and only the return value tells them apart.
				result = 0; 
				return false;
			}
			
			// A second lookup of the same key; the int code converts implicitly to BOX_CODE.
			result = ms_nameDictionary[value];
			return true;
		}

		
		/// <summary>
		/// Wraps any int without checking it against the tables, so BOX_CODE b = 999 compiles and
		/// yields a value that prints as 999.
		/// </summary>
		public static implicit operator BOX_CODE(int value)
		{
			// Every BOX_CODE made from an int, including each entry of the value list below, is
			// built here.
			return new BOX_CODE(value);
		}

		
		/// <summary>
		/// Lets a BOX_CODE be used wherever an int is expected, such as an array index or a switch
		/// over the constants above, which are plain ints.
		/// </summary>
		public static implicit operator int(BOX_CODE value)
		{
			// Reads the field directly, with no lookup or check.
			return value.m_value;
		}

		
		/// <summary>
		/// Overwrites the wrapped code in place. Because BOX_CODE is a struct, this changes only
		/// the variable it is called on; calling it on a copy, such as a value returned from a
		/// method or property, leaves the original unchanged.
		/// </summary>
		public void FastSet(int value)
		{
			m_value = value;
		}

		
		/// <summary>
		/// Compares the wrapped ints only, so two values are equal whenever their codes match,
		/// whether or not the code has a name in the tables.
		/// </summary>
		public static bool operator ==(BOX_CODE obj1, BOX_CODE obj2)
		{
			return obj1.m_value == obj2.m_value;
		}

		
		/// <summary>
		/// The plain negation of == on the wrapped ints; C# requires the two operators to be
		/// defined as a pair.
		/// </summary>
		public static bool operator !=(BOX_CODE obj1, BOX_CODE obj2)
		{
			return obj1.m_value != obj2.m_value;
		}		


		/// <summary>
		/// Matches only another boxed BOX_CODE. Because of the exact-type test, a boxed int 9 is
		/// never equal to GOLD_BOX even though converting it would give the same code.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The null test comes first, so GetType is never called on null.
			if (obj == null
			|| this.GetType() != obj.GetType())
			{
				return false;
			}
			
			// The cast cannot fail after the exact-type test. Comparing m_value keeps Equals
			// consistent with == and with GetHashCode.
			var objAsBOX_CODE = (BOX_CODE)obj;
			return this.m_value == objAsBOX_CODE.m_value;
		}
		
		
		/// <summary>
		/// The code itself is the hash, so equal values always hash equally, and a dictionary keyed
		/// by BOX_CODE distributes entries the same way it would distribute the ints.
		/// </summary>
		public override int GetHashCode()
		{
			return m_value;
		}			


		/// <summary>
		/// Names come from the current name list, so after Initialize the output follows the new
		/// list. With the built-in table, 9 prints GOLD_BOX.
		/// </summary>
		public override string ToString()
		{
			// The length test covers codes past the end of the table, and the null test covers the
			// gaps. Negative codes print as their number too.
			if (m_value >= 0 && ms_nameList.Length > m_value && ms_nameList[m_value] != null)
			{
				// Indexing directly works because the list has one slot per code.
				return ms_nameList[m_value];
			}
			else
			{
				// A nameless code such as 2 or 500 comes out as digits. That text reads back
				// through ReadXml's numeric branch but not through TryParse, which accepts names
				// only.
				return m_value.ToString();
			}
		}


		/// <summary>
		/// Writes only the number, never the name, so the output does not depend on the name
		/// tables; GOLD_BOX is written as the text 9. The serializer writes the enclosing element,
		/// so only the text content is written here.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			writer.WriteString(m_value.ToString());
		}


		/// <summary>
		/// Accepts either form: text that is a known name gives its code, and anything else is
		/// parsed as a decimal integer, so both "GOLD_BOX" and "9" read as 9. Text that is neither
		/// a known name nor a number makes Convert.ToInt32 throw FormatException, and a number
		/// outside the int range throws OverflowException.
		/// </summary>
		public void ReadXml(XmlReader reader)
		{
			// For an element that holds only text, ReadString returns that text and leaves the
			// reader on the element's end tag.
			string text = reader.ReadString();
			// Names are tried first. No name in the built-in tables consists of digits, so numeric
			// text never matches a name and falls through to the numeric branch.
			if (ms_nameDictionary.ContainsKey(text))
			{
				// Uses the current dictionary, so after Initialize the names from the new list are
				// the ones accepted.
				m_value = ms_nameDictionary[text];
			}
			else
			{
				// Any integer is stored, including codes with no name. This mirrors WriteXml, so
				// values outside the table keep their number through a write and a read.
				m_value = Convert.ToInt32(text);
			}
			// Moves past the end tag, which ReadXml must consume before the serializer continues
			// with the next node.
			reader.Read();
		}


		/// <summary>
		/// No schema is supplied. The interface requires this method, and returning null leaves the
		/// shape of the XML to WriteXml and ReadXml.
		/// </summary>
		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Maps each name to its code and serves TryParse, ReadXml and ENUM_MAX. The entries must
		/// agree with the name list: each value here is the index at which the same name sits in
		/// ms_nameList. None of the three static tables reads another while being initialized, so
		/// their order in the file does not affect start-up.
		/// </summary>
		private static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>
		{
			{ "NONE", 0 },
			{ "BOX_1", 1 },
			{ "BOX_2", 4 },
			{ "BOX_3", 5 },
			{ "BOX_4", 6 },
			{ "BOX_5", 7 },
			{ "SILVER_BOX", 8 },
			{ "GOLD_BOX", 9 },
			{ "MAGIC_BOX", 10 },
			{ "GIANT_BOX", 11 },
			{ "SUPER_MAGIC", 12 },
			{ "START_CHAR", 13 },
			{ "START_WAEPON", 14 },
			{ "START_GEAR1", 15 },
			{ "START_GEAR2", 16 },
			{ "START_FULL_BOX", 17 },
			{ "FREE_BOX_BRONZE", 18 },
			{ "FREE_BOX_SILVER_1", 19 },
			{ "FREE_BOX_SILVER_2", 20 },
			{ "FREE_BOX_SILVER_3", 21 },
			{ "FREE_BOX_GOLD_1", 22 },
			{ "FREE_BOX_GOLD_2", 23 },
			{ "FREE_BOX_GOLD_3", 24 },
			{ "FREE_BOX_PLATINUM_1", 25 },
			{ "FREE_BOX_PLATINUM_2", 26 },
			{ "FREE_BOX_PLATINUM_3", 27 },
			{ "FREE_BOX_DIAMOND_1", 28 },
			{ "FREE_BOX_DIAMOND_2", 29 },
			{ "FREE_BOX_DIAMOND_3", 30 },
			{ "FREE_BOX_MASTER_1", 31 },
			{ "FREE_BOX_MASTER_2", 32 },
			{ "FREE_BOX_MASTER_3", 33 },
			{ "FREE_BOX_GRAND_MASTER_1", 34 },
			{ "FREE_BOX_GRAND_MASTER_2", 35 },
			{ "FREE_BOX_GRAND_MASTER_3", 36 },
			{ "FREE_BOX_THE_BLACK_", 37 },
			{ "FREE_BOX_PLATINUM_1_RARE", 38 },
			{ "FREE_BOX_PLATINUM_2_RARE", 39 },
			{ "FREE_BOX_PLATINUM_3_RARE", 40 },
			{ "FREE_BOX_DIAMOND_1_RARE", 41 },
			{ "FREE_BOX_DIAMOND_2_RARE", 42 },
			{ "FREE_BOX_DIAMOND_3_RARE", 43 },
			{ "FREE_BOX_MASTER_1_RARE", 44 },
			{ "FREE_BOX_MASTER_2_RARE", 45 },
			{ "FREE_BOX_MASTER_3_RARE", 46 },
			{ "FREE_BOX_GRAND_MASTER_1_RARE", 47 },
			{ "FREE_BOX_GRAND_MASTER_2_RARE", 48 },
			{ "FREE_BOX_GRAND_MASTER_3_RARE", 49 },
			{ "FREE_BOX_THE_BLACK_RARE", 50 },
			{ "MEDAL_BOX_BRONZE", 51 },
			{ "MEDAL_BOX_SILVER_1", 52 },
			{ "MEDAL_BOX_SILVER_2", 53 },
			{ "MEDAL_BOX_SILVER_3", 54 },
			{ "MEDAL_BOX_GOLD_1", 55 },
			{ "MEDAL_BOX_GOLD_2", 56 },
			{ "MEDAL_BOX_GOLD_3", 57 },
			{ "MEDAL_BOX_PLATINUM_1", 58 },
			{ "MEDAL_BOX_PLATINUM_2", 59 },
			{ "MEDAL_BOX_PLATINUM_3", 60 },
			{ "MEDAL_BOX_DIAMOND_1", 61 },
			{ "MEDAL_BOX_DIAMOND_2", 62 },
			{ "MEDAL_BOX_DIAMOND_3", 63 },
			{ "MEDAL_BOX_MASTER_1", 64 },
			{ "MEDAL_BOX_MASTER_2", 65 },
			{ "MEDAL_BOX_MASTER_3", 66 },
			{ "MEDAL_BOX_GRAND_MASTER_1", 67 },
			{ "MEDAL_BOX_GRAND_MASTER_2", 68 },
			{ "MEDAL_BOX_GRAND_MASTER_3", 69 },
			{ "MEDAL_BOX_THE_BLACK", 70 },
			{ "MEDAL_BOX_BRONZE_RARE", 71 },
			{ "MEDAL_BOX_SILVER_1_RARE", 72 },
			{ "MEDAL_BOX_SILVER_2_RARE", 73 },
			{ "MEDAL_BOX_SILVER_3_RARE", 74 },
			{ "MEDAL_BOX_GOLD_1_RARE", 75 },
			{ "MEDAL_BOX_GOLD_2_RARE", 76 },
			{ "MEDAL_BOX_GOLD_3_RARE", 77 },
			{ "MEDAL_BOX_PLATINUM_1_RARE", 78 },
			{ "MEDAL_BOX_PLATINUM_2_RARE", 79 },
			{ "MEDAL_BOX_PLATINUM_3_RARE", 80 },
			{ "MEDAL_BOX_DIAMOND_1_RARE", 81 },
			{ "MEDAL_BOX_DIAMOND_2_RARE", 82 },
			{ "MEDAL_BOX_DIAMOND_3_RARE", 83 },
			{ "MEDAL_BOX_MASTER_1_RARE", 84 },
			{ "MEDAL_BOX_MASTER_2_RARE", 85 },
			{ "MEDAL_BOX_MASTER_3_RARE", 86 },
			{ "MEDAL_BOX_GRAND_MASTER_1_RARE", 87 },
			{ "MEDAL_BOX_GRAND_MASTER_2_RARE", 88 },
			{ "MEDAL_BOX_GRAND_MASTER_3_RARE", 89 },
			{ "MEDAL_BOX_THE_BLACK_RARE", 90 },
			{ "MVP_BOX_BRONZE", 91 },
			{ "MVP_BOX_SILVER_1", 92 },
			{ "MVP_BOX_SILVER_2", 93 },
			{ "MVP_BOX_SILVER_3", 94 },
			{ "MVP_BOX_GOLD_1", 95 },
			{ "MVP_BOX_GOLD_2", 96 },
			{ "MVP_BOX_GOLD_3", 97 },
			{ "MVP_BOX_PLATINUM_1", 98 },
			{ "MVP_BOX_PLATINUM_2", 99 },
			{ "MVP_BOX_PLATINUM_3", 100 },
			{ "MVP_BOX_DIAMOND_1", 101 },
			{ "MVP_BOX_DIAMOND_2", 102 },
			{ "MVP_BOX_DIAMOND_3", 103 },
			{ "MVP_BOX_MASTER_1", 104 },
			{ "MVP_BOX_MASTER_2", 105 },
			{ "MVP_BOX_MASTER_3", 106 },
			{ "MVP_BOX_GRAND_MASTER_1", 107 },
			{ "MVP_BOX_GRAND_MASTER_2", 108 },
			{ "MVP_BOX_GRAND_MASTER_3", 109 },
			{ "MVP_BOX_THE_BLACK", 110 },
			{ "MVP_BOX_MASTER_1_RARE", 111 },
			{ "MVP_BOX_MASTER_2_RARE", 112 },
			{ "MVP_BOX_MASTER_3_RARE", 113 },
			{ "MVP_BOX_GRAND_MASTER_1_RARE", 114 },
			{ "MVP_BOX_GRAND_MASTER_2_RARE", 115 },
			{ "MVP_BOX_GRAND_MASTER_3_RARE", 116 },
			{ "MVP_BOX_THE_BLACK_RARE", 117 },
			{ "SEASON_BOX_BRONZE", 118 },
			{ "SEASON_BOX_SILVER_1", 119 },
			{ "SEASON_BOX_SILVER_2", 120 },
			{ "SEASON_BOX_SILVER_3", 121 },
			{ "SEASON_BOX_GOLD_1", 122 },
			{ "SEASON_BOX_GOLD_2", 123 },
			{ "SEASON_BOX_GOLD_3", 124 },
			{ "SEASON_BOX_PLATINUM_1", 125 },
			{ "SEASON_BOX_PLATINUM_2", 126 },
			{ "SEASON_BOX_PLATINUM_3", 127 },
			{ "SEASON_BOX_DIAMOND_1", 128 },
			{ "SEASON_BOX_DIAMOND_2", 129 },
			{ "SEASON_BOX_DIAMOND_3", 130 },
			{ "SEASON_BOX_MASTER_1", 131 },
			{ "SEASON_BOX_MASTER_2", 132 },
			{ "SEASON_BOX_MASTER_3", 133 },
			{ "SEASON_BOX_GRAND_MASTER_1", 134 },
			{ "SEASON_BOX_GRAND_MASTER_2", 135 },
			{ "SEASON_BOX_GRAND_MASTER_3", 136 },
			{ "SEASON_BOX_THE_BLACK", 137 },
			{ "SEASON_BOX_BRONZE_RARE", 138 },
			{ "SEASON_BOX_SILVER_1_RARE", 139 },
			{ "SEASON_BOX_SILVER_2_RARE", 140 },
			{ "SEASON_BOX_SILVER_3_RARE", 141 },
			{ "SEASON_BOX_GOLD_1_RARE", 142 },
			{ "SEASON_BOX_GOLD_2_RARE", 143 },
			{ "SEASON_BOX_GOLD_3_RARE", 144 },
			{ "SEASON_BOX_PLATINUM_1_RARE", 145 },
			{ "SEASON_BOX_PLATINUM_2_RARE", 146 },
			{ "SEASON_BOX_PLATINUM_3_RARE", 147 },
			{ "SEASON_BOX_DIAMOND_1_RARE", 148 },
			{ "SEASON_BOX_DIAMOND_2_RARE", 149 },
			{ "SEASON_BOX_DIAMOND_3_RARE", 150 },
			{ "SEASON_BOX_MASTER_1_RARE", 151 },
			{ "SEASON_BOX_MASTER_2_RARE", 152 },
			{ "SEASON_BOX_MASTER_3_RARE", 153 },
			{ "SEASON_BOX_GRAND_MASTER_1_RARE", 154 },
			{ "SEASON_BOX_GRAND_MASTER_2_RARE", 155 },
			{ "SEASON_BOX_GRAND_MASTER_3_RARE", 156 },
			{ "SEASON_BOX_THE_BLACK_RARE", 157 },
			{ "SEASON_BOX_MASTER_1_EPIC", 158 },
			{ "SEASON_BOX_MASTER_2_EPIC", 159 },
			{ "SEASON_BOX_MASTER_3_EPIC", 160 },
			{ "SEASON_BOX_GRAND_MASTER_1_EPIC", 161 },
			{ "SEASON_BOX_GRAND_MASTER_2_EPIC", 162 },
			{ "SEASON_BOX_GRAND_MASTER_3_EPIC", 163 },
			{ "SEASON_BOX_THE_BLACK_EPIC", 164 },
			{ "SILVER_BOX_BRONZE", 165 },
			{ "SILVER_BOX_SILVER_1", 166 },
			{ "SILVER_BOX_SILVER_2", 167 },
			{ "SILVER_BOX_SILVER_3", 168 },
			{ "SILVER_BOX_GOLD_1", 169 },
			{ "SILVER_BOX_GOLD_2", 170 },
			{ "SILVER_BOX_GOLD_3", 171 },
			{ "SILVER_BOX_PLATINUM_1", 172 },
			{ "SILVER_BOX_PLATINUM_2", 173 },
			{ "SILVER_BOX_PLATINUM_3", 174 },
			{ "SILVER_BOX_DIAMOND_1", 175 },
			{ "SILVER_BOX_DIAMOND_2", 176 },
			{ "SILVER_BOX_DIAMOND_3", 177 },
			{ "SILVER_BOX_MASTER_1", 178 },
			{ "SILVER_BOX_MASTER_2", 179 },
			{ "SILVER_BOX_MASTER_3", 180 },
			{ "SILVER_BOX_GRAND_MASTER_1", 181 },
			{ "SILVER_BOX_GRAND_MASTER_2", 182 },
			{ "SILVER_BOX_GRAND_MASTER_3", 183 },
			{ "SILVER_BOX_THE_BLACK", 184 },
			{ "SILVER_BOX_MASTER_1_RARE", 185 },
			{ "SILVER_BOX_MASTER_2_RARE", 186 },
			{ "SILVER_BOX_MASTER_3_RARE", 187 },
			{ "SILVER_BOX_GRAND_MASTER_1_RARE", 188 },
			{ "SILVER_BOX_GRAND_MASTER_2_RARE", 189 },
			{ "SILVER_BOX_GRAND_MASTER_3_RARE", 190 },
			{ "SILVER_BOX_THE_BLACK_RARE", 191 },
			{ "GOLD_BOX_BRONZE", 192 },
			{ "GOLD_BOX_SILVER_1", 193 },
			{ "GOLD_BOX_SILVER_2", 194 },
			{ "GOLD_BOX_SILVER_3", 195 },
			{ "GOLD_BOX_GOLD_1", 196 },
			{ "GOLD_BOX_GOLD_2", 197 },
			{ "GOLD_BOX_GOLD_3", 198 },
			{ "GOLD_BOX_PLATINUM_1", 199 },
			{ "GOLD_BOX_PLATINUM_2", 200 },
			{ "GOLD_BOX_PLATINUM_3", 201 },
			{ "GOLD_BOX_DIAMOND_1", 202 },
			{ "GOLD_BOX_DIAMOND_2", 203 },
			{ "GOLD_BOX_DIAMOND_3", 204 },
			{ "GOLD_BOX_MASTER_1", 205 },
			{ "GOLD_BOX_MASTER_2", 206 },
			{ "GOLD_BOX_MASTER_3", 207 },
			{ "GOLD_BOX_GRAND_MASTER_1", 208 },
			{ "GOLD_BOX_GRAND_MASTER_2", 209 },
			{ "GOLD_BOX_GRAND_MASTER_3", 210 },
			{ "GOLD_BOX_THE_BLACK", 211 },
			{ "GOLD_BOX_BRONZE_RARE", 212 },
			{ "GOLD_BOX_SILVER_1_RARE", 213 },
			{ "GOLD_BOX_SILVER_2_RARE", 214 },
			{ "GOLD_BOX_SILVER_3_RARE", 215 },
			{ "GOLD_BOX_GOLD_1_RARE", 216 },
			{ "GOLD_BOX_GOLD_2_RARE", 217 },
			{ "GOLD_BOX_GOLD_3_RARE", 218 },
			{ "GOLD_BOX_PLATINUM_1_RARE", 219 },
			{ "GOLD_BOX_PLATINUM_2_RARE", 220 },
			{ "GOLD_BOX_PLATINUM_3_RARE", 221 },
			{ "GOLD_BOX_DIAMOND_1_RARE", 222 },
			{ "GOLD_BOX_DIAMOND_2_RARE", 223 },
			{ "GOLD_BOX_DIAMOND_3_RARE", 224 },
			{ "GOLD_BOX_MASTER_1_RARE", 225 },
			{ "GOLD_BOX_MASTER_2_RARE", 226 },
			{ "GOLD_BOX_MASTER_3_RARE", 227 },
			{ "GOLD_BOX_GRAND_MASTER_1_RARE", 228 },
			{ "GOLD_BOX_GRAND_MASTER_2_RARE", 229 },
			{ "GOLD_BOX_GRAND_MASTER_3_RARE", 230 },
			{ "GOLD_BOX_THE_BLACK_RARE", 231 },
			{ "GIANT_BOX_BRONZE", 232 },
			{ "GIANT_BOX_SILVER_1", 233 },
			{ "GIANT_BOX_SILVER_2", 234 },
			{ "GIANT_BOX_SILVER_3", 235 },
			{ "GIANT_BOX_GOLD_1", 236 },
			{ "GIANT_BOX_GOLD_2", 237 },
			{ "GIANT_BOX_GOLD_3", 238 },
			{ "GIANT_BOX_PLATINUM_1", 239 },
			{ "GIANT_BOX_PLATINUM_2", 240 },
			{ "GIANT_BOX_PLATINUM_3", 241 },
			{ "GIANT_BOX_DIAMOND_1", 242 },
			{ "GIANT_BOX_DIAMOND_2", 243 },
			{ "GIANT_BOX_DIAMOND_3", 244 },
			{ "GIANT_BOX_MASTER_1", 245 },
			{ "GIANT_BOX_MASTER_2", 246 },
			{ "GIANT_BOX_MASTER_3", 247 },
			{ "GIANT_BOX_GRAND_MASTER_1", 248 },
			{ "GIANT_BOX_GRAND_MASTER_2", 249 },
			{ "GIANT_BOX_GRAND_MASTER_3", 250 },
			{ "GIANT_BOX_THE_BLACK", 251 },
			{ "GIANT_BOX_BRONZE_RARE", 252 },
			{ "GIANT_BOX_SILVER_1_RARE", 253 },
			{ "GIANT_BOX_SILVER_2_RARE", 254 },
			{ "GIANT_BOX_SILVER_3_RARE", 255 },
			{ "GIANT_BOX_GOLD_1_RARE", 256 },
			{ "GIANT_BOX_GOLD_2_RARE", 257 },
			{ "GIANT_BOX_GOLD_3_RARE", 258 },
			{ "GIANT_BOX_PLATINUM_1_RARE", 259 },
			{ "GIANT_BOX_PLATINUM_2_RARE", 260 },
			{ "GIANT_BOX_PLATINUM_3_RARE", 261 },
			{ "GIANT_BOX_DIAMOND_1_RARE", 262 },
			{ "GIANT_BOX_DIAMOND_2_RARE", 263 },
			{ "GIANT_BOX_DIAMOND_3_RARE", 264 },
			{ "GIANT_BOX_MASTER_1_RARE", 265 },
			{ "GIANT_BOX_MASTER_2_RARE", 266 },
			{ "GIANT_BOX_MASTER_3_RARE", 267 },
			{ "GIANT_BOX_GRAND_MASTER_1_RARE", 268 },
			{ "GIANT_BOX_GRAND_MASTER_2_RARE", 269 },
			{ "GIANT_BOX_GRAND_MASTER_3_RARE", 270 },
			{ "GIANT_BOX_THE_BLACK_RARE", 271 },
			{ "MAGIC_BOX_BRONZE", 272 },
			{ "MAGIC_BOX_SILVER_1", 273 },
			{ "MAGIC_BOX_SILVER_2", 274 },
			{ "MAGIC_BOX_SILVER_3", 275 },
			{ "MAGIC_BOX_GOLD_1", 276 },
			{ "MAGIC_BOX_GOLD_2", 277 },
			{ "MAGIC_BOX_GOLD_3", 278 },
			{ "MAGIC_BOX_PLATINUM_1", 279 },
			{ "MAGIC_BOX_PLATINUM_2", 280 },
			{ "MAGIC_BOX_PLATINUM_3", 281 },
			{ "MAGIC_BOX_DIAMOND_1", 282 },
			{ "MAGIC_BOX_DIAMOND_2", 283 },
			{ "MAGIC_BOX_DIAMOND_3", 284 },
			{ "MAGIC_BOX_MASTER_1", 285 },
			{ "MAGIC_BOX_MASTER_2", 286 },
			{ "MAGIC_BOX_MASTER_3", 287 },
			{ "MAGIC_BOX_GRAND_MASTER_1", 288 },
			{ "MAGIC_BOX_GRAND_MASTER_2", 289 },
			{ "MAGIC_BOX_GRAND_MASTER_3", 290 },
			{ "MAGIC_BOX_THE_BLACK", 291 },
			{ "MAGIC_BOX_BRONZE_RARE", 292 },
			{ "MAGIC_BOX_SILVER_1_RARE", 293 },
			{ "MAGIC_BOX_SILVER_2_RARE", 294 },
			{ "MAGIC_BOX_SILVER_3_RARE", 295 },
			{ "MAGIC_BOX_GOLD_1_RARE", 296 },
			{ "MAGIC_BOX_GOLD_2_RARE", 297 },
			{ "MAGIC_BOX_GOLD_3_RARE", 298 },
			{ "MAGIC_BOX_PLATINUM_1_RARE", 299 },
			{ "MAGIC_BOX_PLATINUM_2_RARE", 300 },
			{ "MAGIC_BOX_PLATINUM_3_RARE", 301 },
			{ "MAGIC_BOX_DIAMOND_1_RARE", 302 },
			{ "MAGIC_BOX_DIAMOND_2_RARE", 303 },
			{ "MAGIC_BOX_DIAMOND_3_RARE", 304 },
			{ "MAGIC_BOX_MASTER_1_RARE", 305 },
			{ "MAGIC_BOX_MASTER_2_RARE", 306 },
			{ "MAGIC_BOX_MASTER_3_RARE", 307 },
			{ "MAGIC_BOX_GRAND_MASTER_1_RARE", 308 },
			{ "MAGIC_BOX_GRAND_MASTER_2_RARE", 309 },
			{ "MAGIC_BOX_GRAND_MASTER_3_RARE", 310 },
			{ "MAGIC_BOX_THE_BLACK_RARE", 311 },
			{ "MAGIC_BOX_GOLD_2_EPIC", 316 },
			{ "MAGIC_BOX_GOLD_3_EPIC", 317 },
			{ "MAGIC_BOX_PLATINUM_1_EPIC", 318 },
			{ "MAGIC_BOX_PLATINUM_2_EPIC", 319 },
			{ "MAGIC_BOX_PLATINUM_3_EPIC", 320 },
			{ "MAGIC_BOX_DIAMOND_1_EPIC", 321 },
			{ "MAGIC_BOX_DIAMOND_2_EPIC", 322 },
			{ "MAGIC_BOX_DIAMOND_3_EPIC", 323 },
			{ "MAGIC_BOX_MASTER_1_EPIC", 324 },
			{ "MAGIC_BOX_MASTER_2_EPIC", 325 },
			{ "MAGIC_BOX_MASTER_3_EPIC", 326 },
			{ "MAGIC_BOX_GRAND_MASTER_1_EPIC", 327 },
			{ "MAGIC_BOX_GRAND_MASTER_2_EPIC", 328 },
			{ "MAGIC_BOX_GRAND_MASTER_3_EPIC", 329 },
			{ "MAGIC_BOX_THE_BLACK_EPIC", 330 },
			{ "SUPER_MAGIC_BOX_BRONZE", 331 },
			{ "SUPER_MAGIC_BOX_SILVER_1", 332 },
			{ "SUPER_MAGIC_BOX_SILVER_2", 333 },
			{ "SUPER_MAGIC_BOX_SILVER_3", 334 },
			{ "SUPER_MAGIC_BOX_GOLD_1", 335 },
			{ "SUPER_MAGIC_BOX_GOLD_2", 336 },
			{ "SUPER_MAGIC_BOX_GOLD_3", 337 },
			{ "SUPER_MAGIC_BOX_PLATINUM_1", 338 },
			{ "SUPER_MAGIC_BOX_PLATINUM_2", 339 },
			{ "SUPER_MAGIC_BOX_PLATINUM_3", 340 },
			{ "SUPER_MAGIC_BOX_DIAMOND_1", 341 },
			{ "SUPER_MAGIC_BOX_DIAMOND_2", 342 },
			{ "SUPER_MAGIC_BOX_DIAMOND_3", 343 },
			{ "SUPER_MAGIC_BOX_MASTER_1", 344 },
			{ "SUPER_MAGIC_BOX_MASTER_2", 345 },
			{ "SUPER_MAGIC_BOX_MASTER_3", 346 },
			{ "SUPER_MAGIC_BOX_GRAND_MASTER_1", 347 },
			{ "SUPER_MAGIC_BOX_GRAND_MASTER_2", 348 },
			{ "SUPER_MAGIC_BOX_GRAND_MASTER_3", 349 },
			{ "SUPER_MAGIC_BOX_THE_BLACK", 350 },
			{ "SUPER_MAGIC_BOX_BRONZE_RARE", 351 },
			{ "SUPER_MAGIC_BOX_SILVER_1_RARE", 352 },
			{ "SUPER_MAGIC_BOX_SILVER_2_RARE", 353 },
			{ "SUPER_MAGIC_BOX_SILVER_3_RARE", 354 },
			{ "SUPER_MAGIC_BOX_GOLD_1_RARE", 355 },
			{ "SUPER_MAGIC_BOX_GOLD_2_RARE", 356 },
			{ "SUPER_MAGIC_BOX_GOLD_3_RARE", 357 },
			{ "SUPER_MAGIC_BOX_PLATINUM_1_RARE", 358 },
			{ "SUPER_MAGIC_BOX_PLATINUM_2_RARE", 359 },
			{ "SUPER_MAGIC_BOX_PLATINUM_3_RARE", 360 },
			{ "SUPER_MAGIC_BOX_DIAMOND_1_RARE", 361 },
			{ "SUPER_MAGIC_BOX_DIAMOND_2_RARE", 362 },
			{ "SUPER_MAGIC_BOX_DIAMOND_3_RARE", 363 },
			{ "SUPER_MAGIC_BOX_MASTER_1_RARE", 364 },
			{ "SUPER_MAGIC_BOX_MASTER_2_RARE", 365 },
			{ "SUPER_MAGIC_BOX_MASTER_3_RARE", 366 },
			{ "SUPER_MAGIC_BOX_GRAND_MASTER_1_RARE", 367 },
			{ "SUPER_MAGIC_BOX_GRAND_MASTER_2_RARE", 368 },
			{ "SUPER_MAGIC_BOX_GRAND_MASTER_3_RARE", 369 },
			{ "SUPER_MAGIC_BOX_THE_BLACK_RARE", 370 },
			{ "SUPER_MAGIC_BOX_GOLD_2_EPIC", 375 },
			{ "SUPER_MAGIC_BOX_GOLD_3_EPIC", 376 },
			{ "SUPER_MAGIC_BOX_PLATINUM_1_EPIC", 377 },
			{ "SUPER_MAGIC_BOX_PLATINUM_2_EPIC", 378 },
			{ "SUPER_MAGIC_BOX_PLATINUM_3_EPIC", 379 },
			{ "SUPER_MAGIC_BOX_DIAMOND_1_EPIC", 380 },
			{ "SUPER_MAGIC_BOX_DIAMOND_2_EPIC", 381 },
			{ "SUPER_MAGIC_BOX_DIAMOND_3_EPIC", 382 },
			{ "SUPER_MAGIC_BOX_MASTER_1_EPIC", 383 },
			{ "SUPER_MAGIC_BOX_MASTER_2_EPIC", 384 },
			{ "SUPER_MAGIC_BOX_MASTER_3_EPIC", 385 },
			{ "SUPER_MAGIC_BOX_GRAND_MASTER_1_EPIC", 386 },
			{ "SUPER_MAGIC_BOX_GRAND_MASTER_2_EPIC", 387 },
			{ "SUPER_MAGIC_BOX_GRAND_MASTER_3_EPIC", 388 },
			{ "SUPER_MAGIC_BOX_THE_BLACK_EPIC", 389 },
			{ "TEST_FULL_BOX", 390 },
			{ "TUTORIAL_BOX", 391 },
			{ "ENUM_MAX", 392 },
		};

		/// <summary>
		/// Every code that has a name, in ascending order, including 392 for ENUM_MAX; GetValues
		/// hands out this array directly. It skips the codes the name list leaves null: 2 and 3,
		/// 312 to 315, and 371 to 374. Each (BOX_CODE)n goes through the implicit int conversion,
		/// and Initialize replaces the whole array with one built from the new dictionary.
		/// </summary>
		private static BOX_CODE[] ms_enumList = new BOX_CODE[]
		{
			(BOX_CODE)0,
			(BOX_CODE)1,
			(BOX_CODE)4,
			(BOX_CODE)5,
			(BOX_CODE)6,
			(BOX_CODE)7,
			(BOX_CODE)8,
			(BOX_CODE)9,
			(BOX_CODE)10,
			(BOX_CODE)11,
			(BOX_CODE)12,
			(BOX_CODE)13,
			(BOX_CODE)14,
			(BOX_CODE)15,
			(BOX_CODE)16,
			(BOX_CODE)17,
			(BOX_CODE)18,
			(BOX_CODE)19,
			(BOX_CODE)20,
			(BOX_CODE)21,
			(BOX_CODE)22,
			(BOX_CODE)23,
			(BOX_CODE)24,
			(BOX_CODE)25,
			(BOX_CODE)26,
			(BOX_CODE)27,
			(BOX_CODE)28,
			(BOX_CODE)29,
			(BOX_CODE)30,
			(BOX_CODE)31,
			(BOX_CODE)32,
			(BOX_CODE)33,
			(BOX_CODE)34,
			(BOX_CODE)35,
			(BOX_CODE)36,
			(BOX_CODE)37,
			(BOX_CODE)38,
			(BOX_CODE)39,
			(BOX_CODE)40,
			(BOX_CODE)41,
			(BOX_CODE)42,
			(BOX_CODE)43,
			(BOX_CODE)44,
			(BOX_CODE)45,
			(BOX_CODE)46,
			(BOX_CODE)47,
			(BOX_CODE)48,
			(BOX_CODE)49,
			(BOX_CODE)50,
			(BOX_CODE)51,
			(BOX_CODE)52,
			(BOX_CODE)53,
			(BOX_CODE)54,
			(BOX_CODE)55,
			(BOX_CODE)56,
			(BOX_CODE)57,
			(BOX_CODE)58,
			(BOX_CODE)59,
			(BOX_CODE)60,
			(BOX_CODE)61,
			(BOX_CODE)62,
			(BOX_CODE)63,
			(BOX_CODE)64,
			(BOX_CODE)65,
			(BOX_CODE)66,
			(BOX_CODE)67,
			(BOX_CODE)68,
			(BOX_CODE)69,
			(BOX_CODE)70,
			(BOX_CODE)71,
			(BOX_CODE)72,
			(BOX_CODE)73,
			(BOX_CODE)74,
			(BOX_CODE)75,
			(BOX_CODE)76,
			(BOX_CODE)77,
			(BOX_CODE)78,
			(BOX_CODE)79,
			(BOX_CODE)80,
			(BOX_CODE)81,
			(BOX_CODE)82,
			(BOX_CODE)83,
			(BOX_CODE)84,
			(BOX_CODE)85,
			(BOX_CODE)86,
			(BOX_CODE)87,
			(BOX_CODE)88,
			(BOX_CODE)89,
			(BOX_CODE)90,
			(BOX_CODE)91,
			(BOX_CODE)92,
			(BOX_CODE)93,
			(BOX_CODE)94,
			(BOX_CODE)95,
			(BOX_CODE)96,
			(BOX_CODE)97,
			(BOX_CODE)98,
			(BOX_CODE)99,
			(BOX_CODE)100,
			(BOX_CODE)101,
			(BOX_CODE)102,
			(BOX_CODE)103,
			(BOX_CODE)104,
			(BOX_CODE)105,
			(BOX_CODE)106,
			(BOX_CODE)107,
			(BOX_CODE)108,
			(BOX_CODE)109,
			(BOX_CODE)110,
			(BOX_CODE)111,
			(BOX_CODE)112,
			(BOX_CODE)113,
			(BOX_CODE)114,
			(BOX_CODE)115,
			(BOX_CODE)116,
			(BOX_CODE)117,
			(BOX_CODE)118,
			(BOX_CODE)119,
			(BOX_CODE)120,
			(BOX_CODE)121,
			(BOX_CODE)122,
			(BOX_CODE)123,
			(BOX_CODE)124,
			(BOX_CODE)125,
			(BOX_CODE)126,
			(BOX_CODE)127,
			(BOX_CODE)128,
			(BOX_CODE)129,
			(BOX_CODE)130,
			(BOX_CODE)131,
			(BOX_CODE)132,
			(BOX_CODE)133,
			(BOX_CODE)134,
			(BOX_CODE)135,
			(BOX_CODE)136,
			(BOX_CODE)137,
			(BOX_CODE)138,
			(BOX_CODE)139,
			(BOX_CODE)140,
			(BOX_CODE)141,
			(BOX_CODE)142,
			(BOX_CODE)143,
			(BOX_CODE)144,
			(BOX_CODE)145,
			(BOX_CODE)146,
			(BOX_CODE)147,
			(BOX_CODE)148,
			(BOX_CODE)149,
			(BOX_CODE)150,
			(BOX_CODE)151,
			(BOX_CODE)152,
			(BOX_CODE)153,
			(BOX_CODE)154,
			(BOX_CODE)155,
			(BOX_CODE)156,
			(BOX_CODE)157,
			(BOX_CODE)158,
			(BOX_CODE)159,
			(BOX_CODE)160,
			(BOX_CODE)161,
			(BOX_CODE)162,
			(BOX_CODE)163,
			(BOX_CODE)164,
			(BOX_CODE)165,
			(BOX_CODE)166,
			(BOX_CODE)167,
			(BOX_CODE)168,
			(BOX_CODE)169,
			(BOX_CODE)170,
			(BOX_CODE)171,
			(BOX_CODE)172,
			(BOX_CODE)173,
			(BOX_CODE)174,
			(BOX_CODE)175,
			(BOX_CODE)176,
			(BOX_CODE)177,
			(BOX_CODE)178,
			(BOX_CODE)179,
			(BOX_CODE)180,
			(BOX_CODE)181,
			(BOX_CODE)182,
			(BOX_CODE)183,
			(BOX_CODE)184,
			(BOX_CODE)185,
			(BOX_CODE)186,
			(BOX_CODE)187,
			(BOX_CODE)188,
			(BOX_CODE)189,
			(BOX_CODE)190,
			(BOX_CODE)191,
			(BOX_CODE)192,
			(BOX_CODE)193,
			(BOX_CODE)194,
			(BOX_CODE)195,
			(BOX_CODE)196,
			(BOX_CODE)197,
			(BOX_CODE)198,
			(BOX_CODE)199,
			(BOX_CODE)200,
			(BOX_CODE)201,
			(BOX_CODE)202,
			(BOX_CODE)203,
			(BOX_CODE)204,
			(BOX_CODE)205,
			(BOX_CODE)206,
			(BOX_CODE)207,
			(BOX_CODE)208,
			(BOX_CODE)209,
			(BOX_CODE)210,
			(BOX_CODE)211,
			(BOX_CODE)212,
			(BOX_CODE)213,
			(BOX_CODE)214,
			(BOX_CODE)215,
			(BOX_CODE)216,
			(BOX_CODE)217,
			(BOX_CODE)218,
			(BOX_CODE)219,
			(BOX_CODE)220,
			(BOX_CODE)221,
			(BOX_CODE)222,
			(BOX_CODE)223,
			(BOX_CODE)224,
			(BOX_CODE)225,
			(BOX_CODE)226,
			(BOX_CODE)227,
			(BOX_CODE)228,
			(BOX_CODE)229,
			(BOX_CODE)230,
			(BOX_CODE)231,
			(BOX_CODE)232,
			(BOX_CODE)233,
			(BOX_CODE)234,
			(BOX_CODE)235,
			(BOX_CODE)236,
			(BOX_CODE)237,
			(BOX_CODE)238,
			(BOX_CODE)239,
			(BOX_CODE)240,
			(BOX_CODE)241,
			(BOX_CODE)242,
			(BOX_CODE)243,
			(BOX_CODE)244,
			(BOX_CODE)245,
			(BOX_CODE)246,
			(BOX_CODE)247,
			(BOX_CODE)248,
			(BOX_CODE)249,
			(BOX_CODE)250,
			(BOX_CODE)251,
			(BOX_CODE)252,
			(BOX_CODE)253,
			(BOX_CODE)254,
			(BOX_CODE)255,
			(BOX_CODE)256,
			(BOX_CODE)257,
			(BOX_CODE)258,
			(BOX_CODE)259,
			(BOX_CODE)260,
			(BOX_CODE)261,
			(BOX_CODE)262,
			(BOX_CODE)263,
			(BOX_CODE)264,
			(BOX_CODE)265,
			(BOX_CODE)266,
			(BOX_CODE)267,
			(BOX_CODE)268,
			(BOX_CODE)269,
			(BOX_CODE)270,
			(BOX_CODE)271,
			(BOX_CODE)272,
			(BOX_CODE)273,
			(BOX_CODE)274,
			(BOX_CODE)275,
			(BOX_CODE)276,
			(BOX_CODE)277,
			(BOX_CODE)278,
			(BOX_CODE)279,
			(BOX_CODE)280,
			(BOX_CODE)281,
			(BOX_CODE)282,
			(BOX_CODE)283,
			(BOX_CODE)284,
			(BOX_CODE)285,
			(BOX_CODE)286,
			(BOX_CODE)287,
			(BOX_CODE)288,
			(BOX_CODE)289,
			(BOX_CODE)290,
			(BOX_CODE)291,
			(BOX_CODE)292,
			(BOX_CODE)293,
			(BOX_CODE)294,
			(BOX_CODE)295,
			(BOX_CODE)296,
			(BOX_CODE)297,
			(BOX_CODE)298,
			(BOX_CODE)299,
			(BOX_CODE)300,
			(BOX_CODE)301,
			(BOX_CODE)302,
			(BOX_CODE)303,
			(BOX_CODE)304,
			(BOX_CODE)305,
			(BOX_CODE)306,
			(BOX_CODE)307,
			(BOX_CODE)308,
			(BOX_CODE)309,
			(BOX_CODE)310,
			(BOX_CODE)311,
			(BOX_CODE)316,
			(BOX_CODE)317,
			(BOX_CODE)318,
			(BOX_CODE)319,
			(BOX_CODE)320,
			(BOX_CODE)321,
			(BOX_CODE)322,
			(BOX_CODE)323,
			(BOX_CODE)324,
			(BOX_CODE)325,
			(BOX_CODE)326,
			(BOX_CODE)327,
			(BOX_CODE)328,
			(BOX_CODE)329,
			(BOX_CODE)330,
			(BOX_CODE)331,
			(BOX_CODE)332,
			(BOX_CODE)333,
			(BOX_CODE)334,
			(BOX_CODE)335,
			(BOX_CODE)336,
			(BOX_CODE)337,
			(BOX_CODE)338,
			(BOX_CODE)339,
			(BOX_CODE)340,
			(BOX_CODE)341,
			(BOX_CODE)342,
			(BOX_CODE)343,
			(BOX_CODE)344,
			(BOX_CODE)345,
			(BOX_CODE)346,
			(BOX_CODE)347,
			(BOX_CODE)348,
			(BOX_CODE)349,
			(BOX_CODE)350,
			(BOX_CODE)351,
			(BOX_CODE)352,
			(BOX_CODE)353,
			(BOX_CODE)354,
			(BOX_CODE)355,
			(BOX_CODE)356,
			(BOX_CODE)357,
			(BOX_CODE)358,
			(BOX_CODE)359,
			(BOX_CODE)360,
			(BOX_CODE)361,
			(BOX_CODE)362,
			(BOX_CODE)363,
			(BOX_CODE)364,
			(BOX_CODE)365,
			(BOX_CODE)366,
			(BOX_CODE)367,
			(BOX_CODE)368,
			(BOX_CODE)369,
			(BOX_CODE)370,
			(BOX_CODE)375,
			(BOX_CODE)376,
			(BOX_CODE)377,
			(BOX_CODE)378,
			(BOX_CODE)379,
			(BOX_CODE)380,
			(BOX_CODE)381,
			(BOX_CODE)382,
			(BOX_CODE)383,
			(BOX_CODE)384,
			(BOX_CODE)385,
			(BOX_CODE)386,
			(BOX_CODE)387,
			(BOX_CODE)388,
			(BOX_CODE)389,
			(BOX_CODE)390,
			(BOX_CODE)391,
			(BOX_CODE)392,
		};

		/// <summary>
		/// Indexed by code: slot n holds the name of code n, or null when code n has no name, and
		/// ENUM_MAX sits in the last slot. The array's length bounds which codes ToString can name.
		/// Inserting or removing an entry here shifts the name of every later code, so the
		/// dictionary and the value list must change with it.
		/// </summary>
		private static string[] ms_nameList = new string[]
		{
			"NONE",
			"BOX_1",
			null,
			null,
			"BOX_2",
			"BOX_3",
			"BOX_4",
			"BOX_5",
			"SILVER_BOX",
			"GOLD_BOX",
			"MAGIC_BOX",
			"GIANT_BOX",
			"SUPER_MAGIC",
			"START_CHAR",
			"START_WAEPON",
			"START_GEAR1",
			"START_GEAR2",
			"START_FULL_BOX",
			"FREE_BOX_BRONZE",
			"FREE_BOX_SILVER_1",
			"FREE_BOX_SILVER_2",
			"FREE_BOX_SILVER_3",
			"FREE_BOX_GOLD_1",
			"FREE_BOX_GOLD_2",
			"FREE_BOX_GOLD_3",
			"FREE_BOX_PLATINUM_1",
			"FREE_BOX_PLATINUM_2",
			"FREE_BOX_PLATINUM_3",
			"FREE_BOX_DIAMOND_1",
			"FREE_BOX_DIAMOND_2",
			"FREE_BOX_DIAMOND_3",
			"FREE_BOX_MASTER_1",
			"FREE_BOX_MASTER_2",
			"FREE_BOX_MASTER_3",
			"FREE_BOX_GRAND_MASTER_1",
			"FREE_BOX_GRAND_MASTER_2",
			"FREE_BOX_GRAND_MASTER_3",
			"FREE_BOX_THE_BLACK_",
			"FREE_BOX_PLATINUM_1_RARE",
			"FREE_BOX_PLATINUM_2_RARE",
			"FREE_BOX_PLATINUM_3_RARE",
			"FREE_BOX_DIAMOND_1_RARE",
			"FREE_BOX_DIAMOND_2_RARE",
			"FREE_BOX_DIAMOND_3_RARE",
			"FREE_BOX_MASTER_1_RARE",
			"FREE_BOX_MASTER_2_RARE",
			"FREE_BOX_MASTER_3_RARE",
			"FREE_BOX_GRAND_MASTER_1_RARE",
			"FREE_BOX_GRAND_MASTER_2_RARE",
			"FREE_BOX_GRAND_MASTER_3_RARE",
			"FREE_BOX_THE_BLACK_RARE",
			"MEDAL_BOX_BRONZE",
			"MEDAL_BOX_SILVER_1",
			"MEDAL_BOX_SILVER_2",
			"MEDAL_BOX_SILVER_3",
			"MEDAL_BOX_GOLD_1",
			"MEDAL_BOX_GOLD_2",
			"MEDAL_BOX_GOLD_3",
			"MEDAL_BOX_PLATINUM_1",
			"MEDAL_BOX_PLATINUM_2",
			"MEDAL_BOX_PLATINUM_3",
			"MEDAL_BOX_DIAMOND_1",
			"MEDAL_BOX_DIAMOND_2",
			"MEDAL_BOX_DIAMOND_3",
			"MEDAL_BOX_MASTER_1",
			"MEDAL_BOX_MASTER_2",
			"MEDAL_BOX_MASTER_3",
			"MEDAL_BOX_GRAND_MASTER_1",
			"MEDAL_BOX_GRAND_MASTER_2",
			"MEDAL_BOX_GRAND_MASTER_3",
			"MEDAL_BOX_THE_BLACK",
			"MEDAL_BOX_BRONZE_RARE",
			"MEDAL_BOX_SILVER_1_RARE",
			"MEDAL_BOX_SILVER_2_RARE",
			"MEDAL_BOX_SILVER_3_RARE",
			"MEDAL_BOX_GOLD_1_RARE",
			"MEDAL_BOX_GOLD_2_RARE",
			"MEDAL_BOX_GOLD_3_RARE",
			"MEDAL_BOX_PLATINUM_1_RARE",
			"MEDAL_BOX_PLATINUM_2_RARE",
			"MEDAL_BOX_PLATINUM_3_RARE",
			"MEDAL_BOX_DIAMOND_1_RARE",
			"MEDAL_BOX_DIAMOND_2_RARE",
			"MEDAL_BOX_DIAMOND_3_RARE",
			"MEDAL_BOX_MASTER_1_RARE",
			"MEDAL_BOX_MASTER_2_RARE",
			"MEDAL_BOX_MASTER_3_RARE",
			"MEDAL_BOX_GRAND_MASTER_1_RARE",
			"MEDAL_BOX_GRAND_MASTER_2_RARE",
			"MEDAL_BOX_GRAND_MASTER_3_RARE",
			"MEDAL_BOX_THE_BLACK_RARE",
			"MVP_BOX_BRONZE",
			"MVP_BOX_SILVER_1",
			"MVP_BOX_SILVER_2",
			"MVP_BOX_SILVER_3",
			"MVP_BOX_GOLD_1",
			"MVP_BOX_GOLD_2",
			"MVP_BOX_GOLD_3",
			"MVP_BOX_PLATINUM_1",
			"MVP_BOX_PLATINUM_2",
			"MVP_BOX_PLATINUM_3",
			"MVP_BOX_DIAMOND_1",
			"MVP_BOX_DIAMOND_2",
			"MVP_BOX_DIAMOND_3",
			"MVP_BOX_MASTER_1",
			"MVP_BOX_MASTER_2",
			"MVP_BOX_MASTER_3",
			"MVP_BOX_GRAND_MASTER_1",
			"MVP_BOX_GRAND_MASTER_2",
			"MVP_BOX_GRAND_MASTER_3",
			"MVP_BOX_THE_BLACK",
			"MVP_BOX_MASTER_1_RARE",
			"MVP_BOX_MASTER_2_RARE",
			"MVP_BOX_MASTER_3_RARE",
			"MVP_BOX_GRAND_MASTER_1_RARE",
			"MVP_BOX_GRAND_MASTER_2_RARE",
			"MVP_BOX_GRAND_MASTER_3_RARE",
			"MVP_BOX_THE_BLACK_RARE",
			"SEASON_BOX_BRONZE",
			"SEASON_BOX_SILVER_1",
			"SEASON_BOX_SILVER_2",
			"SEASON_BOX_SILVER_3",
			"SEASON_BOX_GOLD_1",
			"SEASON_BOX_GOLD_2",
			"SEASON_BOX_GOLD_3",
			"SEASON_BOX_PLATINUM_1",
			"SEASON_BOX_PLATINUM_2",
			"SEASON_BOX_PLATINUM_3",
			"SEASON_BOX_DIAMOND_1",
			"SEASON_BOX_DIAMOND_2",
			"SEASON_BOX_DIAMOND_3",
			"SEASON_BOX_MASTER_1",
			"SEASON_BOX_MASTER_2",
			"SEASON_BOX_MASTER_3",
			"SEASON_BOX_GRAND_MASTER_1",
			"SEASON_BOX_GRAND_MASTER_2",
			"SEASON_BOX_GRAND_MASTER_3",
			"SEASON_BOX_THE_BLACK",
			"SEASON_BOX_BRONZE_RARE",
			"SEASON_BOX_SILVER_1_RARE",
			"SEASON_BOX_SILVER_2_RARE",
			"SEASON_BOX_SILVER_3_RARE",
			"SEASON_BOX_GOLD_1_RARE",
			"SEASON_BOX_GOLD_2_RARE",
			"SEASON_BOX_GOLD_3_RARE",
			"SEASON_BOX_PLATINUM_1_RARE",
			"SEASON_BOX_PLATINUM_2_RARE",
			"SEASON_BOX_PLATINUM_3_RARE",
			"SEASON_BOX_DIAMOND_1_RARE",
			"SEASON_BOX_DIAMOND_2_RARE",
			"SEASON_BOX_DIAMOND_3_RARE",
			"SEASON_BOX_MASTER_1_RARE",
			"SEASON_BOX_MASTER_2_RARE",
			"SEASON_BOX_MASTER_3_RARE",
			"SEASON_BOX_GRAND_MASTER_1_RARE",
			"SEASON_BOX_GRAND_MASTER_2_RARE",
			"SEASON_BOX_GRAND_MASTER_3_RARE",
			"SEASON_BOX_THE_BLACK_RARE",
			"SEASON_BOX_MASTER_1_EPIC",
			"SEASON_BOX_MASTER_2_EPIC",
			"SEASON_BOX_MASTER_3_EPIC",
			"SEASON_BOX_GRAND_MASTER_1_EPIC",
			"SEASON_BOX_GRAND_MASTER_2_EPIC",
			"SEASON_BOX_GRAND_MASTER_3_EPIC",
			"SEASON_BOX_THE_BLACK_EPIC",
			"SILVER_BOX_BRONZE",
			"SILVER_BOX_SILVER_1",
			"SILVER_BOX_SILVER_2",
			"SILVER_BOX_SILVER_3",
			"SILVER_BOX_GOLD_1",
			"SILVER_BOX_GOLD_2",
			"SILVER_BOX_GOLD_3",
			"SILVER_BOX_PLATINUM_1",
			"SILVER_BOX_PLATINUM_2",
			"SILVER_BOX_PLATINUM_3",
			"SILVER_BOX_DIAMOND_1",
			"SILVER_BOX_DIAMOND_2",
			"SILVER_BOX_DIAMOND_3",
			"SILVER_BOX_MASTER_1",
			"SILVER_BOX_MASTER_2",
			"SILVER_BOX_MASTER_3",
			"SILVER_BOX_GRAND_MASTER_1",
			"SILVER_BOX_GRAND_MASTER_2",
			"SILVER_BOX_GRAND_MASTER_3",
			"SILVER_BOX_THE_BLACK",
			"SILVER_BOX_MASTER_1_RARE",
			"SILVER_BOX_MASTER_2_RARE",
			"SILVER_BOX_MASTER_3_RARE",
			"SILVER_BOX_GRAND_MASTER_1_RARE",
			"SILVER_BOX_GRAND_MASTER_2_RARE",
			"SILVER_BOX_GRAND_MASTER_3_RARE",
			"SILVER_BOX_THE_BLACK_RARE",
			"GOLD_BOX_BRONZE",
			"GOLD_BOX_SILVER_1",
			"GOLD_BOX_SILVER_2",
			"GOLD_BOX_SILVER_3",
			"GOLD_BOX_GOLD_1",
			"GOLD_BOX_GOLD_2",
			"GOLD_BOX_GOLD_3",
			"GOLD_BOX_PLATINUM_1",
			"GOLD_BOX_PLATINUM_2",
			"GOLD_BOX_PLATINUM_3",
			"GOLD_BOX_DIAMOND_1",
			"GOLD_BOX_DIAMOND_2",
			"GOLD_BOX_DIAMOND_3",
			"GOLD_BOX_MASTER_1",
			"GOLD_BOX_MASTER_2",
			"GOLD_BOX_MASTER_3",
			"GOLD_BOX_GRAND_MASTER_1",
			"GOLD_BOX_GRAND_MASTER_2",
			"GOLD_BOX_GRAND_MASTER_3",
			"GOLD_BOX_THE_BLACK",
			"GOLD_BOX_BRONZE_RARE",
			"GOLD_BOX_SILVER_1_RARE",
			"GOLD_BOX_SILVER_2_RARE",
			"GOLD_BOX_SILVER_3_RARE",
			"GOLD_BOX_GOLD_1_RARE",
			"GOLD_BOX_GOLD_2_RARE",
			"GOLD_BOX_GOLD_3_RARE",
			"GOLD_BOX_PLATINUM_1_RARE",
			"GOLD_BOX_PLATINUM_2_RARE",
			"GOLD_BOX_PLATINUM_3_RARE",
			"GOLD_BOX_DIAMOND_1_RARE",
			"GOLD_BOX_DIAMOND_2_RARE",
			"GOLD_BOX_DIAMOND_3_RARE",
			"GOLD_BOX_MASTER_1_RARE",
			"GOLD_BOX_MASTER_2_RARE",
			"GOLD_BOX_MASTER_3_RARE",
			"GOLD_BOX_GRAND_MASTER_1_RARE",
			"GOLD_BOX_GRAND_MASTER_2_RARE",
			"GOLD_BOX_GRAND_MASTER_3_RARE",
			"GOLD_BOX_THE_BLACK_RARE",
			"GIANT_BOX_BRONZE",
			"GIANT_BOX_SILVER_1",
			"GIANT_BOX_SILVER_2",
			"GIANT_BOX_SILVER_3",
			"GIANT_BOX_GOLD_1",
			"GIANT_BOX_GOLD_2",
			"GIANT_BOX_GOLD_3",
			"GIANT_BOX_PLATINUM_1",
			"GIANT_BOX_PLATINUM_2",
			"GIANT_BOX_PLATINUM_3",
			"GIANT_BOX_DIAMOND_1",
			"GIANT_BOX_DIAMOND_2",
			"GIANT_BOX_DIAMOND_3",
			"GIANT_BOX_MASTER_1",
			"GIANT_BOX_MASTER_2",
			"GIANT_BOX_MASTER_3",
			"GIANT_BOX_GRAND_MASTER_1",
			"GIANT_BOX_GRAND_MASTER_2",
			"GIANT_BOX_GRAND_MASTER_3",
			"GIANT_BOX_THE_BLACK",
			"GIANT_BOX_BRONZE_RARE",
			"GIANT_BOX_SILVER_1_RARE",
			"GIANT_BOX_SILVER_2_RARE",
			"GIANT_BOX_SILVER_3_RARE",
			"GIANT_BOX_GOLD_1_RARE",
			"GIANT_BOX_GOLD_2_RARE",
			"GIANT_BOX_GOLD_3_RARE",
			"GIANT_BOX_PLATINUM_1_RARE",
			"GIANT_BOX_PLATINUM_2_RARE",
			"GIANT_BOX_PLATINUM_3_RARE",
			"GIANT_BOX_DIAMOND_1_RARE",
			"GIANT_BOX_DIAMOND_2_RARE",
			"GIANT_BOX_DIAMOND_3_RARE",
			"GIANT_BOX_MASTER_1_RARE",
			"GIANT_BOX_MASTER_2_RARE",
			"GIANT_BOX_MASTER_3_RARE",
			"GIANT_BOX_GRAND_MASTER_1_RARE",
			"GIANT_BOX_GRAND_MASTER_2_RARE",
			"GIANT_BOX_GRAND_MASTER_3_RARE",
			"GIANT_BOX_THE_BLACK_RARE",
			"MAGIC_BOX_BRONZE",
			"MAGIC_BOX_SILVER_1",
			"MAGIC_BOX_SILVER_2",
			"MAGIC_BOX_SILVER_3",
			"MAGIC_BOX_GOLD_1",
			"MAGIC_BOX_GOLD_2",
			"MAGIC_BOX_GOLD_3",
			"MAGIC_BOX_PLATINUM_1",
			"MAGIC_BOX_PLATINUM_2",
			"MAGIC_BOX_PLATINUM_3",
			"MAGIC_BOX_DIAMOND_1",
			"MAGIC_BOX_DIAMOND_2",
			"MAGIC_BOX_DIAMOND_3",
			"MAGIC_BOX_MASTER_1",
			"MAGIC_BOX_MASTER_2",
			"MAGIC_BOX_MASTER_3",
			"MAGIC_BOX_GRAND_MASTER_1",
			"MAGIC_BOX_GRAND_MASTER_2",
			"MAGIC_BOX_GRAND_MASTER_3",
			"MAGIC_BOX_THE_BLACK",
			"MAGIC_BOX_BRONZE_RARE",
			"MAGIC_BOX_SILVER_1_RARE",
			"MAGIC_BOX_SILVER_2_RARE",
			"MAGIC_BOX_SILVER_3_RARE",
			"MAGIC_BOX_GOLD_1_RARE",
			"MAGIC_BOX_GOLD_2_RARE",
			"MAGIC_BOX_GOLD_3_RARE",
			"MAGIC_BOX_PLATINUM_1_RARE",
			"MAGIC_BOX_PLATINUM_2_RARE",
			"MAGIC_BOX_PLATINUM_3_RARE",
			"MAGIC_BOX_DIAMOND_1_RARE",
			"MAGIC_BOX_DIAMOND_2_RARE",
			"MAGIC_BOX_DIAMOND_3_RARE",
			"MAGIC_BOX_MASTER_1_RARE",
			"MAGIC_BOX_MASTER_2_RARE",
			"MAGIC_BOX_MASTER_3_RARE",
			"MAGIC_BOX_GRAND_MASTER_1_RARE",
			"MAGIC_BOX_GRAND_MASTER_2_RARE",
			"MAGIC_BOX_GRAND_MASTER_3_RARE",
			"MAGIC_BOX_THE_BLACK_RARE",
			null,
			null,
			null,
			null,
			"MAGIC_BOX_GOLD_2_EPIC",
			"MAGIC_BOX_GOLD_3_EPIC",
			"MAGIC_BOX_PLATINUM_1_EPIC",
			"MAGIC_BOX_PLATINUM_2_EPIC",
			"MAGIC_BOX_PLATINUM_3_EPIC",
			"MAGIC_BOX_DIAMOND_1_EPIC",
			"MAGIC_BOX_DIAMOND_2_EPIC",
			"MAGIC_BOX_DIAMOND_3_EPIC",
			"MAGIC_BOX_MASTER_1_EPIC",
			"MAGIC_BOX_MASTER_2_EPIC",
			"MAGIC_BOX_MASTER_3_EPIC",
			"MAGIC_BOX_GRAND_MASTER_1_EPIC",
			"MAGIC_BOX_GRAND_MASTER_2_EPIC",
			"MAGIC_BOX_GRAND_MASTER_3_EPIC",
			"MAGIC_BOX_THE_BLACK_EPIC",
			"SUPER_MAGIC_BOX_BRONZE",
			"SUPER_MAGIC_BOX_SILVER_1",
			"SUPER_MAGIC_BOX_SILVER_2",
			"SUPER_MAGIC_BOX_SILVER_3",
			"SUPER_MAGIC_BOX_GOLD_1",
			"SUPER_MAGIC_BOX_GOLD_2",
			"SUPER_MAGIC_BOX_GOLD_3",
			"SUPER_MAGIC_BOX_PLATINUM_1",
			"SUPER_MAGIC_BOX_PLATINUM_2",
			"SUPER_MAGIC_BOX_PLATINUM_3",
			"SUPER_MAGIC_BOX_DIAMOND_1",
			"SUPER_MAGIC_BOX_DIAMOND_2",
			"SUPER_MAGIC_BOX_DIAMOND_3",
			"SUPER_MAGIC_BOX_MASTER_1",
			"SUPER_MAGIC_BOX_MASTER_2",
			"SUPER_MAGIC_BOX_MASTER_3",
			"SUPER_MAGIC_BOX_GRAND_MASTER_1",
			"SUPER_MAGIC_BOX_GRAND_MASTER_2",
			"SUPER_MAGIC_BOX_GRAND_MASTER_3",
			"SUPER_MAGIC_BOX_THE_BLACK",
			"SUPER_MAGIC_BOX_BRONZE_RARE",
			"SUPER_MAGIC_BOX_SILVER_1_RARE",
			"SUPER_MAGIC_BOX_SILVER_2_RARE",
			"SUPER_MAGIC_BOX_SILVER_3_RARE",
			"SUPER_MAGIC_BOX_GOLD_1_RARE",
			"SUPER_MAGIC_BOX_GOLD_2_RARE",
			"SUPER_MAGIC_BOX_GOLD_3_RARE",
			"SUPER_MAGIC_BOX_PLATINUM_1_RARE",
			"SUPER_MAGIC_BOX_PLATINUM_2_RARE",
			"SUPER_MAGIC_BOX_PLATINUM_3_RARE",
			"SUPER_MAGIC_BOX_DIAMOND_1_RARE",
			"SUPER_MAGIC_BOX_DIAMOND_2_RARE",
			"SUPER_MAGIC_BOX_DIAMOND_3_RARE",
			"SUPER_MAGIC_BOX_MASTER_1_RARE",
			"SUPER_MAGIC_BOX_MASTER_2_RARE",
			"SUPER_MAGIC_BOX_MASTER_3_RARE",
			"SUPER_MAGIC_BOX_GRAND_MASTER_1_RARE",
			"SUPER_MAGIC_BOX_GRAND_MASTER_2_RARE",
			"SUPER_MAGIC_BOX_GRAND_MASTER_3_RARE",
			"SUPER_MAGIC_BOX_THE_BLACK_RARE",
			null,
			null,
			null,
			null,
			"SUPER_MAGIC_BOX_GOLD_2_EPIC",
			"SUPER_MAGIC_BOX_GOLD_3_EPIC",
			"SUPER_MAGIC_BOX_PLATINUM_1_EPIC",
			"SUPER_MAGIC_BOX_PLATINUM_2_EPIC",
			"SUPER_MAGIC_BOX_PLATINUM_3_EPIC",
			"SUPER_MAGIC_BOX_DIAMOND_1_EPIC",
			"SUPER_MAGIC_BOX_DIAMOND_2_EPIC",
			"SUPER_MAGIC_BOX_DIAMOND_3_EPIC",
			"SUPER_MAGIC_BOX_MASTER_1_EPIC",
			"SUPER_MAGIC_BOX_MASTER_2_EPIC",
			"SUPER_MAGIC_BOX_MASTER_3_EPIC",
			"SUPER_MAGIC_BOX_GRAND_MASTER_1_EPIC",
			"SUPER_MAGIC_BOX_GRAND_MASTER_2_EPIC",
			"SUPER_MAGIC_BOX_GRAND_MASTER_3_EPIC",
			"SUPER_MAGIC_BOX_THE_BLACK_EPIC",
			"TEST_FULL_BOX",
			"TUTORIAL_BOX",
			"ENUM_MAX",
		};
	}
}

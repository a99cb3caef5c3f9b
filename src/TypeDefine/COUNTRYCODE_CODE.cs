/*
 * Wraps an int in a struct that acts like an open enum with two-letter names. Implicit conversions
 * to and from int let the named constants, plain integer code and this type mix freely, and
 * equality and hashing use only the stored int. Three static tables keep name, value and order in
 * step: a name-to-value dictionary used for parsing, a value-indexed name array used by ToString
 * and GetKeys, and a value list returned by GetValues. Initialize replaces all three from a new
 * name array, and every static lookup then uses the new names. XML serialization writes the number
 * and reads either a name or a number, so both forms load the same value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TypeDefine
{
    /// <summary>
    /// [Serializable] lets runtime serializers copy the single m_value field; the static tables
    /// belong to no instance and are not serialized with it.
    /// </summary>
    [Serializable]
    public struct COUNTRYCODE_CODE : IXmlSerializable
    {
        /// <summary>
        /// Each constant's value equals its position in ms_nameList and ms_enumList and its entry
        /// in ms_nameDictionary. Adding or reordering a code means editing all four lists together,
        /// or ToString and TryParse will disagree. The constants are plain ints and become this
        /// type through the implicit conversion below.
        /// </summary>
        public const int NONE = 0;
        public const int AF = 1;
        public const int AM = 2;
        public const int AZ = 3;
        public const int BD = 4;
        public const int BN = 5;
        public const int BT = 6;
        public const int CN = 7;
        public const int HK = 8;
        public const int ID = 9;
        public const int IN = 10;
        public const int JP = 11;
        public const int KG = 12;
        public const int KH = 13;
        public const int KP = 14;
        public const int KR = 15;
        public const int KZ = 16;
        public const int LA = 17;
        public const int LK = 18;
        public const int MM = 19;
        public const int MN = 20;
        public const int MO = 21;
        public const int MV = 22;
        public const int MY = 23;
        public const int NP = 24;
        public const int PH = 25;
        public const int PK = 26;
        public const int SG = 27;
        public const int TH = 28;
        public const int TJ = 29;
        public const int TL = 30;
        public const int TM = 31;
        public const int TP = 32;
        public const int TW = 33;
        public const int UZ = 34;
        public const int VN = 35;
        public const int AE = 36;
        public const int BH = 37;
        public const int DZ = 38;
        public const int EG = 39;
        public const int IL = 40;
        public const int IQ = 41;
        public const int IR = 42;
        public const int JO = 43;
        public const int KW = 44;
        public const int LB = 45;
        public const int LY = 46;
        public const int MA = 47;
        public const int MR = 48;
        public const int NT = 49;
        public const int OM = 50;
        public const int PO = 51;
        public const int QA = 52;
        public const int SA = 53;
        public const int SD = 54;
        public const int SY = 55;
        public const int TN = 56;
        public const int YD = 57;
        public const int YE = 58;
        public const int AD = 59;
        public const int AL = 60;
        public const int AT = 61;
        public const int BA = 62;
        public const int BE = 63;
        public const int BG = 64;
        public const int BY = 65;
        public const int CH = 66;
        public const int CS = 67;
        public const int CY = 68;
        public const int CZ = 69;
        public const int DE = 70;
        public const int DK = 71;
        public const int EE = 72;
        public const int ES = 73;
        public const int FI = 74;
        public const int FO = 75;
        public const int FR = 76;
        public const int FX = 77;
        public const int GB = 78;
        public const int GE = 79;
        public const int GG = 80;
        public const int GI = 81;
        public const int GR = 82;
        public const int GS = 83;
        public const int HR = 84;
        public const int HU = 85;
        public const int IE = 86;
        public const int IM = 87;
        public const int IS = 88;
        public const int IT = 89;
        public const int JE = 90;
        public const int LI = 91;
        public const int LT = 92;
        public const int LU = 93;
        public const int LV = 94;
        public const int MC = 95;
        public const int MD = 96;
        public const int ME = 97;
        public const int MF = 98;
        public const int MK = 99;
        public const int MT = 100;
        public const int NL = 101;
        public const int NO = 102;
        public const int PL = 103;
        public const int PT = 104;
        public const int RO = 105;
        public const int RS = 106;
        public const int RU = 107;
        public const int SE = 108;
        public const int SI = 109;
        public const int SJ = 110;
        public const int SK = 111;
        public const int SM = 112;
        public const int SU = 113;
        public const int TR = 114;
        public const int UA = 115;
        public const int VA = 116;
        public const int YM = 117;
        public const int YU = 118;
        public const int CA = 119;
        public const int US = 120;
        public const int AG = 121;
        public const int AI = 122;
        public const int AN = 123;
        public const int AR = 124;
        public const int AW = 125;
        public const int BB = 126;
        public const int BL = 127;
        public const int BM = 128;
        public const int BO = 129;
        public const int BQ = 130;
        public const int BR = 131;
        public const int BS = 132;
        public const int BZ = 133;
        public const int CL = 134;
        public const int CO = 135;
        public const int CR = 136;
        public const int CU = 137;
        public const int CW = 138;
        public const int DM = 139;
        public const int DO = 140;
        public const int EC = 141;
        public const int FK = 142;
        public const int GD = 143;
        public const int GF = 144;
        public const int GL = 145;
        public const int GP = 146;
        public const int GT = 147;
        public const int GY = 148;
        public const int HN = 149;
        public const int HT = 150;
        public const int JM = 151;
        public const int KN = 152;
        public const int KY = 153;
        public const int LC = 154;
        public const int MI = 155;
        public const int MQ = 156;
        public const int MS = 157;
        public const int MX = 158;
        public const int NI = 159;
        public const int PA = 160;
        public const int PE = 161;
        public const int PM = 162;
        public const int PR = 163;
        public const int PY = 164;
        public const int PZ = 165;
        public const int SR = 166;
        public const int SV = 167;
        public const int TC = 168;
        public const int TT = 169;
        public const int UY = 170;
        public const int VC = 171;
        public const int VE = 172;
        public const int VG = 173;
        public const int VI = 174;
        public const int AO = 175;
        public const int BF = 176;
        public const int BI = 177;
        public const int BJ = 178;
        public const int BV = 179;
        public const int BW = 180;
        public const int CD = 181;
        public const int CF = 182;
        public const int CG = 183;
        public const int CI = 184;
        public const int CM = 185;
        public const int CV = 186;
        public const int DJ = 187;
        public const int EH = 188;
        public const int ER = 189;
        public const int ET = 190;
        public const int GA = 191;
        public const int GH = 192;
        public const int GM = 193;
        public const int GN = 194;
        public const int GQ = 195;
        public const int GW = 196;
        public const int IO = 197;
        public const int KE = 198;
        public const int KM = 199;
        public const int LR = 200;
        public const int LS = 201;
        public const int MG = 202;
        public const int ML = 203;
        public const int MU = 204;
        public const int MW = 205;
        public const int MZ = 206;
        public const int NA = 207;
        public const int NE = 208;
        public const int NG = 209;
        public const int PS = 210;
        public const int RE = 211;
        public const int RW = 212;
        public const int SC = 213;
        public const int SH = 214;
        public const int SL = 215;
        public const int SN = 216;
        public const int SO = 217;
        public const int SS = 218;
        public const int ST = 219;
        public const int SZ = 220;
        public const int TD = 221;
        public const int TF = 222;
        public const int TG = 223;
        public const int TZ = 224;
        public const int UG = 225;
        public const int YT = 226;
        public const int ZA = 227;
        public const int ZM = 228;
        public const int ZR = 229;
        public const int ZW = 230;
        public const int AQ = 231;
        public const int AS = 232;
        public const int AU = 233;
        public const int CC = 234;
        public const int CK = 235;
        public const int CT = 236;
        public const int CX = 237;
        public const int FJ = 238;
        public const int FM = 239;
        public const int GU = 240;
        public const int HM = 241;
        public const int JT = 242;
        public const int KI = 243;
        public const int MH = 244;
        public const int MP = 245;
        public const int NC = 246;
        public const int NF = 247;
        public const int NH = 248;
        public const int NQ = 249;
        public const int NR = 250;
        public const int NU = 251;
        public const int NZ = 252;
        public const int PC = 253;
        public const int PF = 254;
        public const int PG = 255;
        public const int PN = 256;
        public const int PU = 257;
        public const int PW = 258;
        public const int SB = 259;
        public const int TK = 260;
        public const int TO = 261;
        public const int TV = 262;
        public const int UM = 263;
        public const int VU = 264;
        public const int WF = 265;
        public const int WK = 266;
        public const int WS = 267;
        public const int Z1 = 268;
        public const int ZZ = 269;
        public const int AX = 270;
        public const int XK = 271;
        public const int SX = 272;
        /// <summary>
        /// The only instance state. It is public and accepts any int, including values with no
        /// name, which ToString prints as digits.
        /// </summary>
        public int m_value;

        /// <summary>
        /// Name-to-value map used by TryParse, ReadXml and ENUM_MAX. It must stay declared before
        /// ms_enumList: static field initializers run in textual order, and ms_enumList reads
        /// ENUM_MAX, which looks up this dictionary, so reordering would hit a null dictionary
        /// during type initialization. The "ENUM_MAX" entry, 273, is one past the last code, equal
        /// to the count of entries from NONE through SX.
        /// </summary>
        static Dictionary<string, int> ms_nameDictionary = new Dictionary<string, int>()
        {
            {"NONE",0},
            {"AF",1},
            {"AM",2},
            {"AZ",3},
            {"BD",4},
            {"BN",5},
            {"BT",6},
            {"CN",7},
            {"HK",8},
            {"ID",9},
            {"IN",10},
            {"JP",11},
            {"KG",12},
            {"KH",13},
            {"KP",14},
            {"KR",15},
            {"KZ",16},
            {"LA",17},
            {"LK",18},
            {"MM",19},
            {"MN",20},
            {"MO",21},
            {"MV",22},
            {"MY",23},
            {"NP",24},
            {"PH",25},
            {"PK",26},
            {"SG",27},
            {"TH",28},
            {"TJ",29},
            {"TL",30},
            {"TM",31},
            {"TP",32},
            {"TW",33},
            {"UZ",34},
            {"VN",35},
            {"AE",36},
            {"BH",37},
            {"DZ",38},
            {"EG",39},
            {"IL",40},
            {"IQ",41},
            {"IR",42},
            {"JO",43},
            {"KW",44},
            {"LB",45},
            {"LY",46},
            {"MA",47},
            {"MR",48},
            {"NT",49},
            {"OM",50},
            {"PO",51},
            {"QA",52},
            {"SA",53},
            {"SD",54},
            {"SY",55},
            {"TN",56},
            {"YD",57},
            {"YE",58},
            {"AD",59},
            {"AL",60},
            {"AT",61},
            {"BA",62},
            {"BE",63},
            {"BG",64},
            {"BY",65},
            {"CH",66},
            {"CS",67},
            {"CY",68},
            {"CZ",69},
            {"DE",70},
            {"DK",71},
            {"EE",72},
            {"ES",73},
            {"FI",74},
            {"FO",75},
            {"FR",76},
            {"FX",77},
            {"GB",78},
            {"GE",79},
            {"GG",80},
            {"GI",81},
            {"GR",82},
            {"GS",83},
            {"HR",84},
            {"HU",85},
            {"IE",86},
            {"IM",87},
            {"IS",88},
            {"IT",89},
            {"JE",90},
            {"LI",91},
            {"LT",92},
            {"LU",93},
            {"LV",94},
            {"MC",95},
            {"MD",96},
            {"ME",97},
            {"MF",98},
            {"MK",99},
            {"MT",100},
            {"NL",101},
            {"NO",102},
            {"PL",103},
            {"PT",104},
            {"RO",105},
            {"RS",106},
            {"RU",107},
            {"SE",108},
            {"SI",109},
            {"SJ",110},
            {"SK",111},
            {"SM",112},
            {"SU",113},
            {"TR",114},
            {"UA",115},
            {"VA",116},
            {"YM",117},
            {"YU",118},
            {"CA",119},
            {"US",120},
            {"AG",121},
            {"AI",122},
            {"AN",123},
            {"AR",124},
            {"AW",125},
            {"BB",126},
            {"BL",127},
            {"BM",128},
            {"BO",129},
            {"BQ",130},
            {"BR",131},
            {"BS",132},
            {"BZ",133},
            {"CL",134},
            {"CO",135},
            {"CR",136},
            {"CU",137},
            {"CW",138},
            {"DM",139},
            {"DO",140},
            {"EC",141},
            {"FK",142},
            {"GD",143},
            {"GF",144},
            {"GL",145},
            {"GP",146},
            {"GT",147},
            {"GY",148},
            {"HN",149},
            {"HT",150},
            {"JM",151},
            {"KN",152},
            {"KY",153},
            {"LC",154},
            {"MI",155},
            {"MQ",156},
            {"MS",157},
            {"MX",158},
            {"NI",159},
            {"PA",160},
            {"PE",161},
            {"PM",162},
            {"PR",163},
            {"PY",164},
            {"PZ",165},
            {"SR",166},
            {"SV",167},
            {"TC",168},
            {"TT",169},
            {"UY",170},
            {"VC",171},
            {"VE",172},
            {"VG",173},
            {"VI",174},
            {"AO",175},
            {"BF",176},
            {"BI",177},
            {"BJ",178},
            {"BV",179},
            {"BW",180},
            {"CD",181},
            {"CF",182},
            {"CG",183},
            {"CI",184},
            {"CM",185},
            {"CV",186},
            {"DJ",187},
            {"EH",188},
            {"ER",189},
            {"ET",190},
            {"GA",191},
            {"GH",192},
            {"GM",193},
            {"GN",194},
            {"GQ",195},
            {"GW",196},
            {"IO",197},
            {"KE",198},
            {"KM",199},
            {"LR",200},
            {"LS",201},
            {"MG",202},
            {"ML",203},
            {"MU",204},
            {"MW",205},
            {"MZ",206},
            {"NA",207},
            {"NE",208},
            {"NG",209},
            {"PS",210},
            {"RE",211},
            {"RW",212},
            {"SC",213},
            {"SH",214},
            {"SL",215},
            {"SN",216},
            {"SO",217},
            {"SS",218},
            {"ST",219},
            {"SZ",220},
            {"TD",221},
            {"TF",222},
            {"TG",223},
            {"TZ",224},
            {"UG",225},
            {"YT",226},
            {"ZA",227},
            {"ZM",228},
            {"ZR",229},
            {"ZW",230},
            {"AQ",231},
            {"AS",232},
            {"AU",233},
            {"CC",234},
            {"CK",235},
            {"CT",236},
            {"CX",237},
            {"FJ",238},
            {"FM",239},
            {"GU",240},
            {"HM",241},
            {"JT",242},
            {"KI",243},
            {"MH",244},
            {"MP",245},
            {"NC",246},
            {"NF",247},
            {"NH",248},
            {"NQ",249},
            {"NR",250},
            {"NU",251},
            {"NZ",252},
            {"PC",253},
            {"PF",254},
            {"PG",255},
            {"PN",256},
            {"PU",257},
            {"PW",258},
            {"SB",259},
            {"TK",260},
            {"TO",261},
            {"TV",262},
            {"UM",263},
            {"VU",264},
            {"WF",265},
            {"WK",266},
            {"WS",267},
            {"Z1",268},
            {"ZZ",269},
            {"AX",270},
            {"XK",271},
            {"SX",272},
            {"ENUM_MAX",273}
        };
        /// <summary>
        /// Each int constant passes through the implicit conversion. The last entry is the ENUM_MAX
        /// property, so the array holds 274 values, 0 through 273, with each index equal to its
        /// value.
        /// </summary>
        static COUNTRYCODE_CODE[] ms_enumList = {
NONE,
AF,
AM,
AZ,
BD,
BN,
BT,
CN,
HK,
ID,
IN,
JP,
KG,
KH,
KP,
KR,
KZ,
LA,
LK,
MM,
MN,
MO,
MV,
MY,
NP,
PH,
PK,
SG,
TH,
TJ,
TL,
TM,
TP,
TW,
UZ,
VN,
AE,
BH,
DZ,
EG,
IL,
IQ,
IR,
JO,
KW,
LB,
LY,
MA,
MR,
NT,
OM,
PO,
QA,
SA,
SD,
SY,
TN,
YD,
YE,
AD,
AL,
AT,
BA,
BE,
BG,
BY,
CH,
CS,
CY,
CZ,
DE,
DK,
EE,
ES,
FI,
FO,
FR,
FX,
GB,
GE,
GG,
GI,
GR,
GS,
HR,
HU,
IE,
IM,
IS,
IT,
JE,
LI,
LT,
LU,
LV,
MC,
MD,
ME,
MF,
MK,
MT,
NL,
NO,
PL,
PT,
RO,
RS,
RU,
SE,
SI,
SJ,
SK,
SM,
SU,
TR,
UA,
VA,
YM,
YU,
CA,
US,
AG,
AI,
AN,
AR,
AW,
BB,
BL,
BM,
BO,
BQ,
BR,
BS,
BZ,
CL,
CO,
CR,
CU,
CW,
DM,
DO,
EC,
FK,
GD,
GF,
GL,
GP,
GT,
GY,
HN,
HT,
JM,
KN,
KY,
LC,
MI,
MQ,
MS,
MX,
NI,
PA,
PE,
PM,
PR,
PY,
PZ,
SR,
SV,
TC,
TT,
UY,
VC,
VE,
VG,
VI,
AO,
BF,
BI,
BJ,
BV,
BW,
CD,
CF,
CG,
CI,
CM,
CV,
DJ,
EH,
ER,
ET,
GA,
GH,
GM,
GN,
GQ,
GW,
IO,
KE,
KM,
LR,
LS,
MG,
ML,
MU,
MW,
MZ,
NA,
NE,
NG,
PS,
RE,
RW,
SC,
SH,
SL,
SN,
SO,
SS,
ST,
SZ,
TD,
TF,
TG,
TZ,
UG,
YT,
ZA,
ZM,
ZR,
ZW,
AQ,
AS,
AU,
CC,
CK,
CT,
CX,
FJ,
FM,
GU,
HM,
JT,
KI,
MH,
MP,
NC,
NF,
NH,
NQ,
NR,
NU,
NZ,
PC,
PF,
PG,
PN,
PU,
PW,
SB,
TK,
TO,
TV,
UM,
VU,
WF,
WK,
WS,
Z1,
ZZ,
AX,
XK,
SX,
ENUM_MAX
        };
        /// <summary>
        /// Indexed by value: ms_nameList[120] is "US", and the last slot, 273, holds "ENUM_MAX".
        /// After Initialize, a null slot marks a value that has no name.
        /// </summary>
        static string[] ms_nameList = {"NONE","AF","AM","AZ","BD","BN","BT","CN","HK","ID","IN","JP","KG","KH","KP","KR","KZ","LA","LK","MM","MN","MO","MV","MY","NP","PH","PK","SG","TH","TJ","TL","TM","TP","TW","UZ","VN","AE","BH","DZ","EG","IL","IQ","IR","JO","KW","LB","LY","MA","MR","NT","OM","PO","QA","SA","SD","SY","TN","YD","YE","AD","AL","AT","BA","BE","BG","BY","CH","CS","CY","CZ","DE","DK","EE","ES","FI","FO","FR","FX","GB","GE","GG","GI","GR","GS","HR","HU","IE","IM","IS","IT","JE","LI","LT","LU","LV","MC","MD","ME","MF","MK","MT","NL","NO","PL","PT","RO","RS","RU","SE","SI","SJ","SK","SM","SU","TR","UA","VA","YM","YU","CA","US","AG","AI","AN","AR","AW","BB","BL","BM","BO","BQ","BR","BS","BZ","CL","CO","CR","CU","CW","DM","DO","EC","FK","GD","GF","GL","GP","GT","GY","HN","HT","JM","KN","KY","LC","MI","MQ","MS","MX","NI","PA","PE","PM","PR","PY","PZ","SR","SV","TC","TT","UY","VC","VE","VG","VI","AO","BF","BI","BJ","BV","BW","CD","CF","CG","CI","CM","CV","DJ","EH","ER","ET","GA","GH","GM","GN","GQ","GW","IO","KE","KM","LR","LS","MG","ML","MU","MW","MZ","NA","NE","NG","PS","RE","RW","SC","SH","SL","SN","SO","SS","ST","SZ","TD","TF","TG","TZ","UG","YT","ZA","ZM","ZR","ZW","AQ","AS","AU","CC","CK","CT","CX","FJ","FM","GU","HM","JT","KI","MH","MP","NC","NF","NH","NQ","NR","NU","NZ","PC","PF","PG","PN","PU","PW","SB","TK","TO","TV","UM","VU","WF","WK","WS","Z1","ZZ","AX","XK","SX","ENUM_MAX"};
        /// <summary>
        /// Private, so instances come from the implicit int conversion, from
        /// default(COUNTRYCODE_CODE), whose m_value of 0 is NONE, or from FastSet.
        /// </summary>
        private COUNTRYCODE_CODE(int value)
        {
            this.m_value = value;
        }
        /// <summary>
        /// Reads the dictionary on each call rather than a constant, so it follows Initialize. It
        /// returns 273 before then. After Initialize it resolves only if the new name list contains
        /// "ENUM_MAX"; otherwise the lookup throws KeyNotFoundException.
        /// </summary>
        public static int ENUM_MAX { get { return ms_nameDictionary["ENUM_MAX"]; } }
        /// <summary>
        /// Replaces the name tables with nameList, where each name's index becomes its value. The
        /// new dictionary is built completely before any static field is assigned, so a duplicate
        /// name, which makes Dictionary.Add throw ArgumentException, leaves the old tables in
        /// place. A null nameList throws at nameList.Length. The array is stored by reference, so
        /// later writes to it by the caller change what ToString returns.
        /// </summary>
        public static void Initialize(string[] nameList)
        {
            var nameDictionary = new Dictionary<string, int>();
            for (int i = 0; i < nameList.Length; i++)
            {
                // Null entries leave gaps. For {"A", null, "B"} the dictionary becomes A→0 and
                // B→2, and value 1 has no name and prints as "1".
                if (nameList[i] != null)
                {
                    nameDictionary.Add(nameList[i], i);
                }
            }

            ms_nameList = nameList;
            ms_nameDictionary = nameDictionary;
            // The value list is rebuilt from the dictionary entries in its enumeration order. It
            // therefore skips gap indices and no longer lines up index-for-value; with the example
            // above it holds 0 and 2.
            ms_enumList = ms_nameDictionary.Select(x => (COUNTRYCODE_CODE)x.Value).ToArray();
        }
        /// <summary>
        /// Collects every index of ms_nameList that has a name. With the built-in table this is 0
        /// through 273, including ENUM_MAX's slot. After Initialize with gaps, the gap indices are
        /// left out.
        /// </summary>
        public static int[] GetKeys()
        {
            var list = new List<int>();
            for (int i = 0; i < ms_nameList.Length; i++)
            {
                if (ms_nameList[i] != null)
                {
                    list.Add(i);
                }
            }

            return list.ToArray();
        }
        /// <summary>
        /// Maps each stored value through ToString, so the result follows ms_nameList. The built-in
        /// list ends with "ENUM_MAX" because value 273 has that name. A new array is built on each
        /// call.
        /// </summary>
        public static string[] GetStringValues()
        {
            return ms_enumList.Select(x => x.ToString()).ToArray();
        }
        /// <summary>
        /// Returns the internal array itself, not a copy, so writing into it changes what every
        /// later caller sees.
        /// </summary>
        public static COUNTRYCODE_CODE[] GetValues()
        {
            return ms_enumList;
        }
        /// <summary>
        /// Lookup is an exact, case-sensitive match under the dictionary's default comparer: "US"
        /// gives 120 and true, while "us" gives NONE and false. "ENUM_MAX" also parses, to 273. A
        /// null value makes ContainsKey throw ArgumentNullException rather than return false.
        /// Numeric text such as "120" is not accepted here, unlike in ReadXml.
        /// </summary>
        public static bool TryParse(string value, out COUNTRYCODE_CODE result)
        {
            if (!ms_nameDictionary.ContainsKey(value))
            {
                // An out parameter must be assigned even on failure, so result gets NONE (0).
                result = NONE;
                return false;
            }

            result = ms_nameDictionary[value];
            return true;
        }
        /// <summary>
        /// No range check: 999 converts and is stored as is, and ToString prints it as "999". This
        /// conversion also lets the int constants fill ms_enumList and be assigned to result in
        /// TryParse.
        /// </summary>
        public static implicit operator COUNTRYCODE_CODE(int value)
        {
            return new COUNTRYCODE_CODE(value);
        }
        /// <summary>
        /// Lets the type be used wherever an int is expected, including array indexing and
        /// comparisons with int literals.
        /// </summary>
        public static implicit operator int(COUNTRYCODE_CODE value)
        {
            return value.m_value;
        }
        /// <summary>
        /// Changes the value in place. Because this is a struct, the change lands only in the
        /// storage the call is made on; called on a copy, such as a value returned from a property,
        /// it alters only the copy.
        /// </summary>
        public void FastSet(int value)
        {
            this.m_value = value;
        }
        /// <summary>
        /// Compares only the stored ints. In a mixed comparison such as code == 120, the 120 first
        /// goes through the implicit operator, so the result still depends only on the values.
        /// </summary>
        public static bool operator ==(COUNTRYCODE_CODE obj1, COUNTRYCODE_CODE obj2)
        {
            return obj1.m_value == obj2.m_value;
        }
        public static bool operator !=(COUNTRYCODE_CODE obj1, COUNTRYCODE_CODE obj2)
        {
            return obj1.m_value != obj2.m_value;
        }
        /// <summary>
        /// Unlike ==, this requires the same runtime type: Equals with a boxed int 120 returns
        /// false even when m_value is 120.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;

            var value = (COUNTRYCODE_CODE)obj;
            return m_value == value.m_value;
        }
        /// <summary>
        /// The value is its own hash, which keeps it consistent with Equals: equal values give
        /// equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return m_value;
        }
        public override string ToString()
        {
            // Falls back to digits when the value is negative, at or past the end of ms_nameList,
            // or on a null slot. For example, -1 gives "-1", and with the built-in table 274 gives
            // "274".
            if (m_value < 0 || ms_nameList.Length <= m_value || (ms_nameList[m_value] == null))
            {
                return m_value.ToString();
            }

            return ms_nameList[m_value];
        }
        public void WriteXml(XmlWriter writer)
        {
            // Writes the number, not the name: US is written as "120". Output from here is
            // therefore read back through the numeric branch of ReadXml.
            writer.WriteString(m_value.ToString());
        }
        /// <summary>
        /// Accepts either form: "US" and "120" both load 120.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // The text is read first, and the Read call at the end then steps past the element so
            // the enclosing serializer resumes at the following node.
            var value = reader.ReadString();
            // Names are tried first, so text that matches a name never reaches numeric parsing.
            // Any other text must be an int; otherwise Convert.ToInt32 throws FormatException for
            // non-numeric text or OverflowException for text outside the int range.
            if (ms_nameDictionary.ContainsKey(value))
            {
                m_value = ms_nameDictionary[value];
            }
            else
            {
                m_value = Convert.ToInt32(value);
            }

            reader.Read();
        }
        /// <summary>
        /// Returning null is the IXmlSerializable convention; no schema is described for this type.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }
    }
}

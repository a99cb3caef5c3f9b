/*
 * Holds per-map layout data loaded by XML serialization. Each Row is keyed by a MAP_CODE and
 * gathers team respawn positions and rotations, portal spots, control and blocking areas, map
 * objects, dummy actors, nexus and trigger entries, plus the cooltime respawn limits. PostProcess
 * must run after loading to build Map, and Get looks rows up through Map.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TalnoLia;

using TypeDefine;
namespace GameDesignData
{
	public class MAP_OBJECT_Table : XmlData
	{
		public class Row
		{
			public MAP_CODE CODE { get; set; }

			public ControlAreaInfo CONTROLAREAINFO { get; set; }		// 랑데뷰 에어리어 정보

			public Vector3D[] BLUE_RESPAWN_POS { get; set; }	// 블루팀 플레이어들 리스폰위치
			public Vector3D[] RED_RESPAWN_POS { get; set; }	// 레드팀 플레이어들 리스폰위치
			public Vector3D[] BLUE_RESPAWN_ROT { get; set; }	// 블루팀 플레이어들 리스폰방향
			public Vector3D[] RED_RESPAWN_ROT { get; set; }	// 레드팀 플레이어들 리스폰방향
			public Vector3D[] BLUE_PORTAL_POS { get; set; }	// 블루팀 포탈 리스폰위치
			public Vector3D[] RED_PORTAL_POS { get; set; }	// 레드팀 포탈 리스폰위치
			public MapObjectInfo[] MAP_OBJECT_INFO { get; set; }
			public ControlAreaInfo BLUE_RESPAWN_AREA_INFO { get; set; }	// 블루팀 BlockingWall 정보
			public ControlAreaInfo RED_RESPAWN_AREA_INFO { get; set; }	// 레드팀 BlockingWall 정보
			public DummyActorInfo[] DUMMY_ACTOR_INFO { get; set; }
			public NexusInfo[] NEXUS_INFO { get; set; }
			
			public MapTrigger[] MAP_TRIGGER { get; set; }
			
			public int COOLTIME_RESPAWN_MAX_COUNT;	// 필살기 리스폰 맥스 카운트
			public float COOLTIME_RESPAWN_TIME;	// 필살기 리스폰 타임
		}

		public class MapObjectInfo
		{
			public ushort ID;
			public MAPOBJECT_TYPE TYPE;
			public Vector3D POSITION;
			public float COOLTIME;
			public short OBJECTVALUE;
			public int RADIUS;
			public TEAM OWNER_TEAM;
		}

		/// <summary>
		/// A rectangular area described by its center and four corners.
		/// </summary>
		public class ControlAreaInfo
		{
			public Vector3D CENTER;
			public Vector3D TOPLEFT;
			public Vector3D TOPRIGHT;
			public Vector3D BOTTOMLEFT;
			public Vector3D BOTTOMRIGHT;
		}

		// 더미 액터 정보
		public class DummyActorInfo
		{
			public ushort ID;
			public TEAM OWNER_TEAM;
			public int CHARACTER_CODE;
			public int WEAPON_CODE;
			public int GEAR1_CODE;	// 무기 1
			public int GEAR2_CODE;	// 무기 2
			public byte RESPAWN_NUM;	// 리스폰 번호
		}

		public class NexusInfo
		{
			public ushort ID;
			public TEAM OWNER_TEAM;
			public int ITEM_CODE;
			public Vector3D POSITION;
			public Vector3D ROTATION;
		}

		public class MapTrigger
		{
			public ushort ID;
			public TEAM OWNER_TEAM;
			public int ITEM_CODE;
			public Vector3D POSITION;
			public Vector3D ROTATION;
			public Vector3D ENT_POSITION;
			public Vector3D ENT_ROTATION;
			public int RESPAWNTIME;
		}

		/// <summary>
		/// Each Row element directly under the table root becomes one entry, with no wrapping list
		/// element.
		/// </summary>
		[XmlElement("Row")]
		public List<Row> List { get; set; }

		/// <summary>
		/// Kept out of the XML and filled only by PostProcess, so it stays null until that has run.
		/// </summary>
		[XmlIgnore]
		public Dictionary<long, Row> Map { get; set; }

		public override void PostProcess()
		{
			Map = new Dictionary<long, Row>();

			// Dictionary.Add throws on a repeated key, so two rows whose codes give the same key
			// from Utils.GetKey stop the whole build.
			foreach (Row eachRow in List)
			{
				Map.Add(Utils.GetKey((int)eachRow.CODE), eachRow);
			}
		}

		/// <summary>
		/// Returns null instead of throwing when no row matches; it needs Map already built by
		/// PostProcess.
		/// </summary>
		public Row Get(MAP_CODE CODE)
		{
			long key = Utils.GetKey((int)CODE);
			return Map.ContainsKey(key) ? Map[key] : null;
		}
	}
}

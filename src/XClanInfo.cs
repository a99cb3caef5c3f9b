/*
 * Holds one clan's record plus its member, applicant and chat message lists in memory, with each
 * getter returning the stored object.
 */
using System.Collections.Generic;
using TypeDefine;

public class XClanInfo
{
	private ClanInfo _clanInfo = new ClanInfo();

	private List<ClanMemberInfo> _memberList = new List<ClanMemberInfo>();

	private List<ClanApplicant> _applicantList = new List<ClanApplicant>();

	private List<ClanSyncMessage> _chatList = new List<ClanSyncMessage>();

	public ClanInfo clanInfo
	{
		get
		{
			// A null left by the setter is replaced here with a fresh empty object, so callers
			// never read null; the same holds for the three lists below.
			if (_clanInfo == null)
			{
				_clanInfo = new ClanInfo();
			}
			return _clanInfo;
		}
		set
		{
			_clanInfo = value;
		}
	}

	public List<ClanMemberInfo> memberList
	{
		get
		{
			if (_memberList == null)
			{
				_memberList = new List<ClanMemberInfo>();
			}
			return _memberList;
		}
		set
		{
			_memberList = value;
		}
	}

	public List<ClanApplicant> applicantList
	{
		get
		{
			if (_applicantList == null)
			{
				_applicantList = new List<ClanApplicant>();
			}
			return _applicantList;
		}
		set
		{
			_applicantList = value;
		}
	}

	public List<ClanSyncMessage> chatList
	{
		get
		{
			if (_chatList == null)
			{
				_chatList = new List<ClanSyncMessage>();
			}
			return _chatList;
		}
		set
		{
			_chatList = value;
		}
	}
}

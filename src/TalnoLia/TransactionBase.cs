using System;
using TalnoLia;
using System.Net.Sockets;
using TypeDefine;

namespace TalnoLia
{
///------------------------------------------------------------------------------------------------

/// <summary>
/// 게임 트랜젝션에서 사용 될 프로토콜
/// </summary>
public interface ISND
{
	/// <summary>
	/// A packet sent on a game transaction: its protocol id, payload, cipher byte, and how it
	/// writes itself into a PacketWriter.
	/// </summary>
	ushort GetProtocol( );
	IPKT GetPkt( );
	byte GetCipher( );
	void RPC( ref PacketWriter ar );

};	//< interface ISND

public interface INetObject
{
	/// <summary>
	/// Receives socket completion events raised by SocketAsyncEventArgs.
	/// </summary>
	void HandleEvent( System.Object sender, SocketAsyncEventArgs e );

}	//< interface INetObject

/// <summary>
/// 네트워크 헤더의 타입
/// </summary>
public enum NetHeaderType : byte
{
	/// <summary>
	/// A message split over several packets is sent as FRAGMENT parts and closed by FRAGMENT_END.
	/// </summary>
	NORMAL,			//< 일반 패킷
	FRAGMENT,		//< 단편화 패킷
	FRAGMENT_END,	//< 마지막 패킷
};	//< enum NetHeaderType
}

/*
 * These explicit-layout unions read or write a float or a double one byte at a time, because each
 * byte field occupies the same storage as the floating value.
 */
using System.Runtime.InteropServices;

namespace TalnoLia
{
	[StructLayout( LayoutKind.Explicit )]
	internal struct FloatStruct
	{
		[FieldOffset( 0 )]
		public float float_;

		// 실제 데이터
		[FieldOffset( 0 )]
		public byte byte0;
		/// <summary>
		/// byte0 is at the lowest address, so whether it holds the low-order or the high-order byte
		/// depends on the machine's byte order.
		/// </summary>
		[FieldOffset( 1 )]
		public byte byte1;
		[FieldOffset( 2 )]
		public byte byte2;
		[FieldOffset( 3 )]
		public byte byte3;

	}	//< struct FloatStruct

	/// <summary>
	/// The eight byte fields at offsets 0 through 7 cover all eight bytes of the double.
	/// </summary>
	[StructLayout( LayoutKind.Explicit )]
	internal struct DoubleStruct
	{
		[FieldOffset( 0 )]
		public double double_;

		// 실제 데이터
		[FieldOffset( 0 )]
		public byte byte0;
		[FieldOffset( 1 )]
		public byte byte1;
		[FieldOffset( 2 )]
		public byte byte2;
		[FieldOffset( 3 )]
		public byte byte3;
		[FieldOffset( 4 )]
		public byte byte4;
		[FieldOffset( 5 )]
		public byte byte5;
		[FieldOffset( 6 )]
		public byte byte6;
		[FieldOffset( 7 )]
		public byte byte7;

	}	//< struct DoubleStruct
}

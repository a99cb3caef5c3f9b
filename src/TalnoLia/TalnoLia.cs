using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using UnityEngine.Assertions;

namespace TalnoLia
{
	/// <summary>
	/// Pooled objects get _Initialize when taken from the pool and _Finalize when returned.
	/// </summary>
	public interface IPoolObject
	{
		void _Initialize();
		void _Finalize();
	}

	//----------------------------------------------------
	public enum ETransactionResult
	{
		/// <summary>
		/// ER_Max counts the results and is not itself a result.
		/// </summary>
		ER_Progress,
		ER_Done,
		ER_Max,
	}
}

// Stand-in for the Firebase SDK (Firebase.FirebaseApp): the dependency check always reports the
// services available, as on a device with Google Play services present.
using System.Threading.Tasks;

namespace Firebase
{
	public enum DependencyStatus
	{
		Available,
		UnavailableDisabled,
		UnavailableInvalid,
		UnavilableMissing,
		UnavailablePermission,
		UnavailableUpdaterequired,
		UnavailableUpdating,
		UnavailableOther,
	}

	public sealed class FirebaseApp
	{
		public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
		{
			return Task.FromResult(DependencyStatus.Available);
		}
	}
}

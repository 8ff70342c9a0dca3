/*
 * Pairs a request with the session it belongs to. Both references are readonly, are set once in
 * the constructor, and are only exposed through getters.
 */
using Flare.SessionService.Interfaces;
using SparkManager;

namespace Flare.SessionService
{
	/// <summary>
	/// Data class to store request,session pair
	/// </summary>
	internal class PendingRequest
	{
		private readonly BaseRequest request;

		private readonly IFlareSession session;

		internal PendingRequest(BaseRequest req, IFlareSession s)
		{
			this.request = req;
			this.session = s;
		}

		internal IFlareSession Session
		{
			get { return this.session; }
		}

		internal BaseRequest RequestMsg
		{
			get { return this.request; }
		}
	}
}

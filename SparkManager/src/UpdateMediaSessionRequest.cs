/*
 * Holds an update-media-session request: a connection id, a session id, and separate transmit and
 * receive lists of media information. Equals compares the base part, both ids, and then each list
 * element by element in order. SerializeProperties writes the ids, then every non-null tx entry
 * wrapped in txMediaInfo, then every non-null rx entry wrapped in rxMediaInfo.
 * DeserializeProperties reads the ids and then runs two independent scans, one per element name,
 * sharing a single ArrayList and cursor that are reset between scans.
 */
using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
	/// <summary>
	/// class definition for UpdateMediaSessionRequest
	/// </summary>
	public class UpdateMediaSessionRequest : BaseRequest
	{
		#region Properties
		public int connectionId = 0;
		public int sessionId = 0;
		/// <summary>
		/// The tx and rx lists are independent; either can be null while the other holds entries.
		/// </summary>
		public MediaInformation[] txMediaInfo = null;
		public MediaInformation[] rxMediaInfo = null;
		#endregion
#region Overloads
	/// <summary>
	/// The Object casts give reference null checks without re-entering this operator.
	/// </summary>
	public static bool operator ==(UpdateMediaSessionRequest lhs, UpdateMediaSessionRequest rhs)
	{
		if ((Object)lhs == null && (Object)rhs == null)
		{
			return true;
		}
		if ((Object)lhs == null || (Object)rhs == null)
		{
			return false;
		}
		return lhs.Equals(rhs);
	}

	public static bool operator !=(UpdateMediaSessionRequest lhs, UpdateMediaSessionRequest rhs)
	{
		return !(lhs == rhs);
	}

	public override bool Equals(Object obj)
	{
		if (obj as UpdateMediaSessionRequest == null)
		{
			return false;
		}
		if (base.Equals(obj) == false)
		{
			return false;
		}
		UpdateMediaSessionRequest rq = (UpdateMediaSessionRequest) obj;
		if (connectionId != rq.connectionId)
		{
			return false;
		}
		if (sessionId != rq.sessionId)
		{
			return false;
		}
		// Exactly one side null is a mismatch; both null counts as equal. The same rule is
		// repeated for rxMediaInfo below.
		if ((txMediaInfo == null && rq.txMediaInfo != null)
			|| (txMediaInfo != null && rq.txMediaInfo == null))
		{
			return false;
		}
		if (txMediaInfo != null && rq.txMediaInfo != null)
		{
			if (txMediaInfo.Length != rq.txMediaInfo.Length)
			{
				return false;
			}
			for (int i = 0; i < txMediaInfo.Length; i++)
			{
				// This is an ordered comparison using MediaInformation's != operator, which is a
				// reference test unless that type overloads it.
				if (txMediaInfo[i] != rq.txMediaInfo[i])
				{
					return false;
				}
			}
		}
		if ((rxMediaInfo == null && rq.rxMediaInfo != null)
			|| (rxMediaInfo != null && rq.rxMediaInfo == null))
		{
			return false;
		}
		if (rxMediaInfo != null && rq.rxMediaInfo != null)
		{
			if (rxMediaInfo.Length != rq.rxMediaInfo.Length)
			{
				return false;
			}
			for (int i = 0; i < rxMediaInfo.Length; i++)
			{
				if (rxMediaInfo[i] != rq.rxMediaInfo[i])
				{
					return false;
				}
			}
		}
		return true;
	}

	public override int GetHashCode()
	{
		// Only the base hash is used; neither id nor either list feeds it.
		return base.GetHashCode();
	}

#endregion
#region Methods

	/// <summary>
	/// Serialize the properties to xml
	/// </summary>
	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
			xmlWriter.WriteElementString("connectionId",Convert.ToString(connectionId));
			xmlWriter.WriteElementString("sessionId",Convert.ToString(sessionId));

			if (txMediaInfo != null)
			{
				foreach(MediaInformation x in txMediaInfo)
				{
					// Null tx entries are dropped, so {a, null} reads back as {a}; rx entries
					// below are handled the same way.
					if (x == null)
					{
						continue;
					}
					xmlWriter.WriteStartElement(null,"txMediaInfo",null);
					x.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
			// All rx elements follow all tx elements, so the two groups never interleave in the
			// output.
			if (rxMediaInfo != null)
			{
				foreach(MediaInformation x in rxMediaInfo)
				{
					if (x == null)
					{
						continue;
					}
					xmlWriter.WriteStartElement(null,"rxMediaInfo",null);
					x.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
	}

	/// <summary>
	/// Deserialize the properties xml
	/// </summary>
	public override void DeserializeProperties(string sXML)
	{
			connectionId = GetElementAsInt(sXML, "connectionId");
			sessionId = GetElementAsInt(sXML, "sessionId");

			int startFrom = 0;
			string x = "";
			ArrayList arr = new ArrayList();
			arr.Clear();

			// The tx scan advances startFrom by ref and stops when GetElement returns an empty
			// string.
			x = GetElement(sXML, "txMediaInfo", ref startFrom);
			while(x != "")
			{
				MediaInformation txMediaInfoObject = new MediaInformation();
				txMediaInfoObject.DeserializeProperties(x);
				arr.Add(txMediaInfoObject);
				x = GetElement(sXML, "txMediaInfo", ref startFrom);
			}
			// With no txMediaInfo elements, txMediaInfo keeps its previous value.
			if (arr.Count > 0)
			{
				txMediaInfo = new MediaInformation[arr.Count];
				for (int i =0; i<arr.Count; i++)
				{
					txMediaInfo[i] = (MediaInformation)arr[i];
				}
			}

			// startFrom is reset so the rx scan starts from the top of sXML rather than where the
			// tx scan ended.
			startFrom = 0;
			x = "";
			// Clearing arr keeps the tx objects out of the rx array. Without this, two tx entries
			// and one rx entry would yield an rx array of three.
			arr.Clear();

			x = GetElement(sXML, "rxMediaInfo", ref startFrom);
			while(x != "")
			{
				MediaInformation rxMediaInfoObject = new MediaInformation();
				rxMediaInfoObject.DeserializeProperties(x);
				arr.Add(rxMediaInfoObject);
				x = GetElement(sXML, "rxMediaInfo", ref startFrom);
			}
			// If no rxMediaInfo elements are found, rxMediaInfo keeps its prior value.
			if (arr.Count > 0)
			{
				rxMediaInfo = new MediaInformation[arr.Count];
				for (int i =0; i<arr.Count; i++)
				{
					rxMediaInfo[i] = (MediaInformation)arr[i];
				}
			}
	}
	#endregion
	}
}

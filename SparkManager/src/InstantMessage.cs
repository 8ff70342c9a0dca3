/*
 * Three small classes each pair an enum with two static lookups that translate between its values
 * and lowercase name strings. GetNameFromType returns an empty string for values without a name,
 * and GetTypeFromName returns UNDEFINED for any unmatched string, so a round trip keeps only the
 * named values.
 */
namespace SparkManager
{
	public class InstantMessageSessionState
	{
		public enum TYPE
		{
			UNDEFINED,
			NONE,
			ACTIVE,
			COMPOSING,
			PAUSED,
			GONE,
			CLOSED,
			INCOMING,
			/// <summary>
			/// TYPING has the same value as COMPOSING, so GetNameFromType(TYPING) returns
			/// "composing", and parsing "composing" yields COMPOSING.
			/// </summary>
			TYPING = COMPOSING
		};

		public static string GetNameFromType(TYPE eType)
		{
			switch (eType)
			{
				case TYPE.NONE:
					return "none";

				case TYPE.ACTIVE:
					return "active";

				case TYPE.COMPOSING:
					return "composing";

				case TYPE.PAUSED:
					return "paused";

				case TYPE.GONE:
					return "gone";

				// UNDEFINED, CLOSED and INCOMING have no name and fall through here to the empty
				// string.
				default:
					break;
			}

			return "";
		}

		/// <summary>
		/// Matching uses string.CompareTo, which is case-sensitive, so "Active" gives UNDEFINED; a
		/// null sName throws because the method is called on it.
		/// </summary>
		public static TYPE GetTypeFromName(string sName)
		{
			if (sName.CompareTo("none") == 0)
			{
				return TYPE.NONE;
			}
			else if (sName.CompareTo("active") == 0)
			{
				return TYPE.ACTIVE;
			}
			else if (sName.CompareTo("composing") == 0)
			{
				return TYPE.COMPOSING;
			}
			else if (sName.CompareTo("paused") == 0)
			{
				return TYPE.PAUSED;
			}
			else if (sName.CompareTo("gone") == 0)
			{
				return TYPE.GONE;
			}

			// CLOSED and INCOMING are never produced here.
			return TYPE.UNDEFINED;
		}
	};

	public class InstantMessageType
	{
		public enum TYPE
		{
			UNDEFINED,
			NORMAL,
			CHAT,
			GROUPCHAT,
			ERROR,
			RECEIVED
		}

		public static string GetNameFromType(TYPE eType)
		{
			switch (eType)
			{
				case TYPE.NORMAL:
					return "normal";

				case TYPE.CHAT:
					return "chat";

                case TYPE.GROUPCHAT:
					return "groupchat";

                case TYPE.ERROR:
					return "error";

                case TYPE.RECEIVED:
					return "received";

				// UNDEFINED reaches this branch.
				default:
					break;
			}

			return "";
		}

		public static TYPE GetTypeFromName(string sName)
		{
			if (sName.CompareTo("normal") == 0)
			{
				return TYPE.NORMAL;
			}
			else if (sName.CompareTo("chat") == 0)
			{
				return TYPE.CHAT;
			}
			else if (sName.CompareTo("groupchat") == 0)
			{
				return TYPE.GROUPCHAT;
			}
			else if (sName.CompareTo("error") == 0)
			{
				return TYPE.ERROR;
			}
			else if (sName.CompareTo("received") == 0)
			{
				return TYPE.RECEIVED;
			}

			return TYPE.UNDEFINED;
		}
	};

	public class PresenceSubscriptionState
	{
		public enum TYPE
		{
			UNDEFINED,
			NONE,
			FROM,
			TO,
			BOTH
		};

		public static string GetNameFromType(TYPE eType)
		{
			switch (eType)
			{
				case TYPE.NONE:
					return "none";

				case TYPE.FROM:
					return "from";

				case TYPE.TO:
					return "to";

				case TYPE.BOTH:
					return "both";

				default:
					break;
			}

			return "";
		}

		/// <summary>
		/// Names must equal "none", "from", "to" or "both" exactly; anything else, including an
		/// empty string, gives UNDEFINED.
		/// </summary>
		public static TYPE GetTypeFromName(string sName)
		{
			if (sName.CompareTo("none") == 0)
			{
				return TYPE.NONE;
			}
			else if (sName.CompareTo("from") == 0)
			{
				return TYPE.FROM;
			}
			else if (sName.CompareTo("to") == 0)
			{
				return TYPE.TO;
			}
			else if (sName.CompareTo("both") == 0)
			{
				return TYPE.BOTH;
			}

			return TYPE.UNDEFINED;
		}
	};
}

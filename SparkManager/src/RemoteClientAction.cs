/*
 * Maps the TYPE values MUTE and UNMUTE to and from their exact names.
 */
using System;

namespace SparkManager
{
	public class RemoteClientAction
	{
		public enum TYPE{ UNDEFINED, MUTE, UNMUTE };

		public static string GetNameFromType( TYPE eType )
		{
			switch( eType )
			{
				case RemoteClientAction.TYPE.MUTE: return "MUTE";
				case RemoteClientAction.TYPE.UNMUTE: return "UNMUTE";
			}

			// UNDEFINED and unlisted values give an empty string.
			return "";
		}

		public static TYPE GetTypeFromName( string sName )
		{
			// sName must be non-null; unmatched names give UNDEFINED.
			if( sName.CompareTo( "MUTE" ) == 0 ) return RemoteClientAction.TYPE.MUTE;
			if( sName.CompareTo( "UNMUTE" ) == 0 ) return RemoteClientAction.TYPE.UNMUTE;

			return RemoteClientAction.TYPE.UNDEFINED;
		}
	}
}

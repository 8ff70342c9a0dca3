/*
 * Maps the TYPE values VDI and LYNC to and from their exact names.
 */
using System;

namespace SparkManager
{
	public class RemoteClientType
	{
		public enum TYPE{ UNDEFINED, VDI, LYNC };

		public static string GetNameFromType( TYPE eType )
		{
			switch( eType )
			{
				case RemoteClientType.TYPE.VDI: return "VDI";
				case RemoteClientType.TYPE.LYNC: return "LYNC";
			}

			// UNDEFINED and unlisted values give an empty string.
			return "";
		}

		public static TYPE GetTypeFromName( string sName )
		{
			// sName must be non-null; unmatched names give UNDEFINED.
			if( sName.CompareTo( "VDI" ) == 0 ) return RemoteClientType.TYPE.VDI;
			if( sName.CompareTo( "LYNC" ) == 0 ) return RemoteClientType.TYPE.LYNC;

			return RemoteClientType.TYPE.UNDEFINED;
		}
	}
}

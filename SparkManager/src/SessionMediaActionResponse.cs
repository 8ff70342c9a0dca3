/*
 * Responds to a media action request and has no fields of its own, so equality rests entirely on
 * the base response comparison.
 */
namespace SparkManager 
{
	using System;
		
		public class SessionMediaActionResponse : BaseResponse 
		{
		
		
		
			public static bool operator ==( SessionMediaActionResponse lhs, SessionMediaActionResponse rhs )
			{
				// Casting to object keeps these null checks from calling this operator again; two
				// nulls are equal.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( SessionMediaActionResponse lhs, SessionMediaActionResponse rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				if( ( obj as SessionMediaActionResponse ) == null )
					return false;
				
				// This base check is the only comparison made.
				if( !base.Equals( obj ) )
					return false;
											
				SessionMediaActionResponse Item = ( SessionMediaActionResponse ) obj;
				
			
				
															
				return true;			
			}
			
			public override int GetHashCode()
			{
				
				return base.GetHashCode();
			}						
			
		}
}

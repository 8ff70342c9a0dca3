/*
 * Carries a single count, written as a count element and read back as an integer; equality needs
 * the base check and an equal count.
 */
using System;
using System.Xml;
namespace SparkManager
{
	public  class GetCalendarEventsRequest : BaseRequest 
    {
		public int count;

		public static  bool  operator == (GetCalendarEventsRequest lhs, GetCalendarEventsRequest rhs )
		{
			if (((object) lhs == null) && ((object)rhs == null) )
				return true;
			else if  ( ((object) lhs == null) || ((object)rhs == null) )
				return false;
			else
			return  lhs.Equals(rhs );
		}
			
    	public static bool operator != (GetCalendarEventsRequest lhs, GetCalendarEventsRequest rhs )
		{
			return !(lhs == rhs) ;
		}
		
		public override   bool Equals(object obj)
		{
			
			if (obj as GetCalendarEventsRequest == null )
				return false;
			else if( base.Equals(obj)== false)
				return  false;
			
			GetCalendarEventsRequest x=(GetCalendarEventsRequest) obj;
			if (count != x.count)
				return false;
			else
				return true;
		}

        public override int GetHashCode()
        {
            return (base.GetHashCode());
        }

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("count", System.Convert.ToString(count));
        }

		public override void  DeserializeProperties(string sXML)
		{
			// For a missing or non-numeric count element, the result is whatever GetElementAsInt
			// returns.
			count=GetElementAsInt(sXML,"count");
		}
	}
}

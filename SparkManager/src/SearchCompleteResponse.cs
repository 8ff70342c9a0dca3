/*
 * Marks the end of a search and carries no fields of its own. Its equality only checks that the
 * other object is this type or a subclass and that the base class considers the two equal. It does
 * not override the XML property methods, so whatever the base class does for those applies
 * unchanged.
 */
using System;

namespace SparkManager
{
    public class SearchCompleteResponse : BaseResponse
    {
        public static bool operator == (SearchCompleteResponse lhs, SearchCompleteResponse rhs)
        {
            if ((object)lhs == null && (object)rhs == null)
            {
                return true;
            }
            else if ((object)lhs == null || (object)rhs == null)
            {
                return false;
            }

            return lhs.Equals (rhs);
        }
        
        
        public static bool operator != (SearchCompleteResponse lhs, SearchCompleteResponse rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        public override bool Equals (Object obj)
        {
            SearchCompleteResponse 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as SearchCompleteResponse == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (SearchCompleteResponse)obj;

            // No fields are declared here, so once the base comparison passes the objects count as
            // equal.
            result = true;

            
            return result;
        }
        
        
        public override int GetHashCode ()
        {
            return (base.GetHashCode ());
        }
    }
}

using System;



namespace SparkManager
{
/// <summary>
/// A request with no fields of its own, so equality rests entirely on the base fields.
/// </summary>
public class GetEndpointInfoRequest : BaseRequest
{

/// <summary>
/// Declared so that == on this type compares by value through Equals instead of by reference.
/// </summary>
public static bool operator == (GetEndpointInfoRequest lhs, GetEndpointInfoRequest rhs)
{
 /* The test for null must use the base class Object, because
 the definition of operator == for GetEndpointInfoRequest would cause an infinite loop.
 The cast avoids a compiler warning. */
 
 if ((((object)lhs) == null) && (((object)rhs) == null))
 { // Both are null.
 return true;
 }
 else if (((object)lhs) == null || ((object)rhs) == null)
 {
 // Only one is null.
 return false;
 }
 else return lhs.Equals(rhs);
}

public static bool operator != (GetEndpointInfoRequest lhs, GetEndpointInfoRequest rhs)
{
 return !(lhs == rhs);
}

public override bool Equals(object obj)
{
 /* If this and obj do not refer to the same type, then they are not equal. */
 
 // If parameter is null return false.
 if (obj as GetEndpointInfoRequest == null) return false;
 
 // Return false if the fields from base class do not match.
 if (base.Equals (obj) == false) return false;

 // Save some typing.
 GetEndpointInfoRequest other = (GetEndpointInfoRequest) obj;
 
  
 return true;
}

/// <summary>
/// Hashes on the base alone, which matches an Equals that checks nothing else.
/// </summary>
public override int GetHashCode() { return base.GetHashCode(); }


}; // class GetEndpointInfoRequest


}; // namespace SparkManager

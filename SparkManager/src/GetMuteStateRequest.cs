/*
 * Request message that carries no fields of its own. Equality, hashing and the == and != operators
 * rely only on what BaseRequest compares, and no property serialization is overridden, so no extra
 * XML elements are written or read.
 */
using System;

namespace SparkManager
{
public class GetMuteStateRequest:BaseRequest {

public static bool operator ==(GetMuteStateRequest lhs, GetMuteStateRequest rhs) {
// Both operands are checked by reference first, so comparing against null never calls Equals on a
// null object. Two nulls are equal, and one null against an instance is unequal.
if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) return true;
else if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
return lhs.Equals(rhs);
}

public static bool operator !=(GetMuteStateRequest lhs, GetMuteStateRequest rhs) { return !(lhs == rhs); }

public override bool Equals(object obj) {
GetMuteStateRequest item = obj as GetMuteStateRequest;
if (item == null) return false;
if (!base.Equals(obj)) return false;
GetMuteStateRequest tmp = (GetMuteStateRequest)obj;
return true;
}

public override int GetHashCode() { return base.GetHashCode(); }


 


}
}

/*
 * Response with no fields of its own. Equality and hashing follow BaseResponse only, and no
 * serialization overrides are declared, so any two instances that BaseResponse considers equal are
 * equal here.
 */
using System;

namespace SparkManager
{
public class RequestSendVideoKeyFrameResponse:BaseResponse {

public static bool operator ==(RequestSendVideoKeyFrameResponse lhs, RequestSendVideoKeyFrameResponse rhs) {
if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) return true;
else if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
return lhs.Equals(rhs);
}

public static bool operator !=(RequestSendVideoKeyFrameResponse lhs, RequestSendVideoKeyFrameResponse rhs) { return !(lhs == rhs); }

public override bool Equals(object obj) {
RequestSendVideoKeyFrameResponse item = obj as RequestSendVideoKeyFrameResponse;
if (item == null) return false;
if (!base.Equals(obj)) return false;
RequestSendVideoKeyFrameResponse tmp = (RequestSendVideoKeyFrameResponse)obj;
return true;
}

public override int GetHashCode() { return base.GetHashCode(); }


 


}
}

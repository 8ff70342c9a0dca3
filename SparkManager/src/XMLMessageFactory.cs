/*
 * Creates a BaseMessage from a type name by reflection; any failure yields null.
 */
using System;
using System.Xml.Serialization;
namespace SparkManager
{
public class XMLMessageFactory
{
static public void WriteLineTimeStamp(string format, params object[] values)
{
}

public XMLMessageFactory()
{
}
public BaseMessage CreateMessage(string sMsgName)
{
try
{
// Names are prefixed with this class's namespace, so "Foo" resolves to SparkManager.Foo.
Type t = System.Type.GetType(this.GetType().Namespace.ToString() + "." + sMsgName, true);
object oMessage = Activator.CreateInstance(t);
if (oMessage == null) return null;
if (!(oMessage is BaseMessage)) return null;
return (BaseMessage)oMessage;
}
catch (Exception ex)
{
WriteLineTimeStamp("CreateMessage: ERROR: ", ex.Message);
return null;
}
}
}
}

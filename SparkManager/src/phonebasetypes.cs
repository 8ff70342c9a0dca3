/*
 * Declares two internal enums: one of five completion kinds and one of three priority levels.
 */
namespace SparkManager 
{
	internal enum etFNU_Must_Complete	{eMC_NONE, eMC_OFFON, eMC_ADDRESS, eMC_NUMBER, eMC_DIALCODE};
    
	internal enum eProcessPrioritySettings : int
	{ 
		ePROCESS_PRIORITY_NORMAL,
		ePROCESS_PRIORITY_ABOVE_NORMAL, 
		ePROCESS_PRIORITY_HIGH 
	}
}

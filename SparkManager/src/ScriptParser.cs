/*
 * Splits a text file into top-level tagged elements and lets callers step through them with a
 * shared cursor. Load reads the whole file and cuts out each element, either a self-closing tag or
 * an opening tag through its closing tag. It then resets the cursor. GetNextInstruction and
 * GetPreviousInstruction move that cursor and return the element under it.
 */
using System;
using System.IO;
using System.Collections;

namespace SparkManager
{
	public class ScriptParser
	{
	   /// <summary>
	   /// -1 means nothing has been read yet, so the first GetNextInstruction returns element 0.
	   /// </summary>
	   protected   int    nItemIndex = -1;
	   protected   ArrayList   instructions = new ArrayList();

	   public ArrayList Instructions
	   {
		  get
		  {
			 return instructions;
		  }
	   }

		public int CurrentInstruction
		{
		   get
		   {
			  return nItemIndex;
		   }
		}

		public int InstructionCount
		{
		   get
		   {
			  return instructions.Count;
		   }
		}

		public void Load(string sPath)
	    {
		   nItemIndex = -1;

		   instructions.Clear();

		   int x,y;

		   StreamReader sr = new StreamReader(sPath);

		   string sInstruction = (string)sr.ReadToEnd();

		   sr.Close();

		   int nCurrentIndex = sInstruction.IndexOf("<");
		   while(nCurrentIndex != -1)
		   {
			  x = sInstruction.IndexOf(">", nCurrentIndex);

			  if (x == -1)
				 return;

			  y = sInstruction.IndexOf(" ", nCurrentIndex);

			  // Self-closing tag such as <b/>: the element ends just past '>'.
			  if (sInstruction[x - 1] == '/')
			  {
				 x++;
			  }
			  else
			  {
				 string strlastElement;

				 // For <a x=1>hi</a>, the space gives "<a>", and inserting '/' yields "</a>".
				 if ((y != -1) && (y < x))
				 {
					strlastElement = sInstruction.Substring(nCurrentIndex, y - nCurrentIndex);
					strlastElement += ">";
				 }
				 else
				 {
					strlastElement = sInstruction.Substring(nCurrentIndex, x + 1 - nCurrentIndex);
				 }

				 strlastElement = strlastElement.Insert(1,"/");

				 // The first such closing tag after the opening tag ends the element.
				 x = sInstruction.IndexOf(strlastElement, nCurrentIndex);

				 if (x == -1)
					return;
				 else
					x += strlastElement.Length;
			  }

			  instructions.Add(sInstruction.Substring(nCurrentIndex, x - nCurrentIndex));

			  nCurrentIndex = sInstruction.IndexOf("<", x);
		   }
		}

		public string GetNextInstruction()
	    {
		   if (instructions.Count < 1)
			  return "";

		   nItemIndex++;

		   // Clamping keeps repeated calls past the end returning the last element.
		   if (nItemIndex >= instructions.Count)
			  nItemIndex = instructions.Count - 1;

		   if (nItemIndex < 0)
			  nItemIndex = 0;

		   return (string)instructions[nItemIndex];
		}

		public string GetPreviousInstruction()
	    {
		   if (instructions.Count < 1)
			  return "";

		   nItemIndex--;

		   if (nItemIndex >= instructions.Count)
			  nItemIndex = instructions.Count - 1;

		   if (nItemIndex < 0)
			  nItemIndex = 0;

		   return (string)instructions[nItemIndex];
		}
	}
}

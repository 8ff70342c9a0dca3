/*
 * Describes video codec capabilities that compare by value and convert to and from XML.
 * H261Format, H263Format with an optional CustomMPI, and H264Format hold per-codec settings;
 * H264SVCFormat wraps an H264Format plus a list of OpPointDesc entries, and VideoFormat holds at
 * most one child of each codec kind next to a transmit flag and a sub type. Every class checks
 * base.Equals before its own fields, writes each scalar field as a named child element, wraps
 * nested objects in their own element and reads them back by the same names, recursing into each
 * nested fragment. Repeated values become repeated sibling elements gathered by a cursor loop.
 */
using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
   // H261
   public class H261Format : XMLObject
	{
      /// <summary>
      /// The three integer MPI values are written as decimal text and the three flags through
      /// WriteBoolElement; all six take part in Equals.
      /// </summary>
      public int sqcifMPI;
      public int qcifMPI;
      public int cifMPI;
      public bool temporalSpatialTradeOffCapability;
      public bool stillImageTransmission;
      public bool videoBadMBsCap;

      #region public static bool operator ==(H261Format lhs, H261Format rhs)
	   /// <summary>
	   /// Casting to object keeps the null tests from calling this operator again. The nested
	   /// comparisons elsewhere in this file rely on these operators, where two nulls are equal and
	   /// one null is not.
	   /// </summary>
	   public static bool operator ==(H261Format lhs, H261Format rhs) 
		{
			// If both are null, return true.
			if (((object)lhs == null) && ((object)rhs == null))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if (((object)lhs == null) || ((object)rhs == null))
			{
				return false;
			}
		
			// new operator 
			return lhs.Equals((object)rhs);
		}
      #endregion
	
      #region public static bool operator !=(H261Format lhs, H261Format rhs)
      public static bool operator !=(H261Format lhs, H261Format rhs) 
		{
			return !(lhs == rhs);
		}
      #endregion
		
      #region public override bool Equals(object obj)
      public override bool Equals(object obj) 
		{ 
         // The as-cast returns null for both a null argument and a different type, so neither
         // reaches the field checks; base.Equals must also pass before any field here is compared.
         if ((obj as H261Format) == null)
			{
				return false;
			}
			else if(!base.Equals(obj))
			{
				return false;
			}
			else
			{
				H261Format rhsObj = (H261Format)obj;
			
				/* check each attribute */
				if( sqcifMPI != rhsObj.sqcifMPI )
					return false;
				if( qcifMPI != rhsObj.qcifMPI )
					return false;
				if( cifMPI != rhsObj.cifMPI )
					return false;
            if( temporalSpatialTradeOffCapability != rhsObj.temporalSpatialTradeOffCapability)
               return false;
            if( stillImageTransmission != rhsObj.stillImageTransmission)
               return false;
            if( videoBadMBsCap != rhsObj.videoBadMBsCap)
               return false;

				return true;
			}
		}
      #endregion

      public override int GetHashCode() { return base.GetHashCode(); }

      public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("sqcifMPI", Convert.ToString(sqcifMPI));
			xmlWriter.WriteElementString("qcifMPI", Convert.ToString(qcifMPI));
			xmlWriter.WriteElementString("cifMPI", Convert.ToString(cifMPI));
			// Booleans are written with WriteBoolElement and read with GetElementAsBool, so the
			// text form those two helpers share is what keeps the round trip intact; changing the
			// writer alone would break reading.
			WriteBoolElement(xmlWriter, "temporalSpatialTradeOffCapability", temporalSpatialTradeOffCapability);
			WriteBoolElement(xmlWriter, "stillImageTransmission", stillImageTransmission);
			WriteBoolElement(xmlWriter, "videoBadMBsCap", videoBadMBsCap);
		}
		public override void DeserializeProperties(string sXML)
		{
			// Each lookup is by element name and independent of the others, so the order of these
			// reads need not follow the order of SerializeProperties.
			sqcifMPI = GetElementAsInt(sXML, "sqcifMPI");
			qcifMPI = GetElementAsInt(sXML, "qcifMPI");
			cifMPI = GetElementAsInt(sXML, "cifMPI");
			temporalSpatialTradeOffCapability = GetElementAsBool(sXML, "temporalSpatialTradeOffCapability");
			stillImageTransmission = GetElementAsBool(sXML, "stillImageTransmission");
			videoBadMBsCap = GetElementAsBool(sXML, "videoBadMBsCap");
		}
	}

	// H263.
	public class CustomMPI : XMLObject
	{
      /// <summary>
      /// Three integers kept together; in this file the type appears nested under H263Format's
      /// customMPI element, and mpi, xMax and yMax are looked up in that fragment alone.
      /// </summary>
      public int mpi;
      public int xMax;
      public int yMax;

      #region public static bool operator ==(CustomMPI lhs, CustomMPI rhs)
		public static bool operator ==(CustomMPI lhs, CustomMPI rhs) 
		{
			// If both are null, return true.
			if (((object)lhs == null) && ((object)rhs == null))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if (((object)lhs == null) || ((object)rhs == null))
			{
				return false;
			}
		
			// new operator 
			return lhs.Equals((object)rhs);
		}
      #endregion
	
      #region public static bool operator !=(CustomMPI lhs, CustomMPI rhs)
      public static bool operator !=(CustomMPI lhs, CustomMPI rhs) 
		{
			return !(lhs == rhs);
		}
      #endregion
		
      #region public override bool Equals(object obj)
      public override bool Equals(object obj) 
		{ 
         if ((obj as CustomMPI) == null)
			{
				return false;
			}
			else if(!base.Equals(obj))
			{
				return false;
			}
			else
			{
				CustomMPI rhsObj = (CustomMPI)obj;
			
				/* check each attribute */
				if( mpi != rhsObj.mpi )
					return false;
				if( xMax != rhsObj.xMax )
					return false;
				if( yMax != rhsObj.yMax )
					return false;

				return true;
			}
		}
      #endregion

      public override int GetHashCode() { return base.GetHashCode(); }

      public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("mpi", Convert.ToString(mpi));
			xmlWriter.WriteElementString("xMax", Convert.ToString(xMax));
			xmlWriter.WriteElementString("yMax", Convert.ToString(yMax));
		}
		public override void DeserializeProperties(string sXML)
		{
			mpi = GetElementAsInt(sXML, "mpi");
			xMax = GetElementAsInt(sXML, "xMax");
			yMax = GetElementAsInt(sXML, "yMax");
		}
	}

	public class H263Format : XMLObject
	{
      public int sqcifMPI;
      public int qcifMPI;
      public int cifMPI;
      public int cif4MPI;
      public int cif16MPI;
      public CustomMPI customMPI;
      public bool temporalSpatialTradeOffCapability;
      public bool errorCompensation;
      /// <summary>
      /// Both arrays may be null, which means no elements are written; a non-null array writes one
      /// sibling element per entry, duplicates included.
      /// </summary>
      public H263Annexes.TYPE[] annexes;
      public H263RTPRFC.TYPE[] RFC;

      #region public static bool operator ==(H263Format lhs, H263Format rhs)
		public static bool operator ==(H263Format lhs, H263Format rhs) 
		{
			// If both are null, return true.
			if (((object)lhs == null) && ((object)rhs == null))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if (((object)lhs == null) || ((object)rhs == null))
			{
				return false;
			}
		
			// new operator 
			return lhs.Equals((object)rhs);
		}
      #endregion
	
      #region public static bool operator !=(H263Format lhs, H263Format rhs)
      public static bool operator !=(H263Format lhs, H263Format rhs) 
		{
			return !(lhs == rhs);
		}
      #endregion
		
      #region public override bool Equals(object obj)
      public override bool Equals(object obj) 
		{ 
         if ((obj as H263Format) == null)
			{
				return false;
			}
			else if(!base.Equals(obj))
			{
				return false;
			}
			else
			{
				H263Format rhsObj = (H263Format)obj;
			
				/* check each attribute */
				if( sqcifMPI != rhsObj.sqcifMPI )
					return false;
				if( qcifMPI != rhsObj.qcifMPI )
					return false;
				if( cifMPI != rhsObj.cifMPI )
					return false;
				if( cif4MPI != rhsObj.cif4MPI )
					return false;
				if( cif16MPI != rhsObj.cif16MPI )
					return false;
				// Uses the CustomMPI operator, so two absent custom values match and two present
				// ones are compared field by field instead of by reference.
				if( customMPI != rhsObj.customMPI )
					return false;
				if( temporalSpatialTradeOffCapability != rhsObj.temporalSpatialTradeOffCapability )
					return false;
				if( errorCompensation != rhsObj.errorCompensation )
					return false;

				/* check for nulls */
				if(  ((annexes == null) && (rhsObj.annexes != null)) ||
					 ((annexes != null) && (rhsObj.annexes == null))    )
				{
					return false;
				}
				// Arrays match only at equal length with equal entries at each index, so order
				// counts: [x, y] and [y, x] are unequal. A null array never equals a non-null one,
				// even an empty one.
				if( (annexes != null) && (rhsObj.annexes != null) )
				{
					if(annexes.Length != rhsObj.annexes.Length)
						return false;

					for(int i=0;i<annexes.Length;i++)
					{
						if(annexes[i] != rhsObj.annexes[i])
							return false;
					}
				}

				/* check for nulls */
				if(  ((RFC == null) && (rhsObj.RFC != null)) ||
					 ((RFC != null) && (rhsObj.RFC == null))    )
				{
					return false;
				}
				if( (RFC != null) && (rhsObj.RFC != null) )
				{
					if(RFC.Length != rhsObj.RFC.Length)
						return false;

					for(int i=0;i<RFC.Length;i++)
					{
						if(RFC[i] != rhsObj.RFC[i])
							return false;
					}
				}
			
				return true;
			}
		}
      #endregion

      public override int GetHashCode() { return base.GetHashCode(); }
		
		/// <summary>
		/// Writes the scalar MPI values first, then the optional customMPI wrapper, the two flags,
		/// and finally the repeated annexes and RFC elements.
		/// </summary>
		public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("sqcifMPI", Convert.ToString(sqcifMPI));
			xmlWriter.WriteElementString("qcifMPI", Convert.ToString(qcifMPI));
			xmlWriter.WriteElementString("cifMPI", Convert.ToString(cifMPI));
			xmlWriter.WriteElementString("cif4MPI", Convert.ToString(cif4MPI));
			xmlWriter.WriteElementString("cif16MPI", Convert.ToString(cif16MPI));

			// write custom mpi element
			if(customMPI != null)
			{
				// The wrapper element groups mpi, xMax and yMax so DeserializeProperties can hand
				// that fragment alone to CustomMPI; a null customMPI writes no wrapper at all.
				xmlWriter.WriteStartElement("customMPI");
				customMPI.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}

			WriteBoolElement(xmlWriter, "temporalSpatialTradeOffCapability", temporalSpatialTradeOffCapability);
			WriteBoolElement(xmlWriter, "errorCompensation", errorCompensation);

			// loop for all annexes
			if(annexes != null)
            {
				// Each annex is written as text from its name table; for annexes {x, y} the output
				// holds two annexes elements in array order.
				foreach(H263Annexes.TYPE ax in annexes)
					xmlWriter.WriteElementString("annexes", H263Annexes.GetNameFromType(ax));
			}

			// loop for all RFCs
			if(RFC != null)
            {
				foreach(H263RTPRFC.TYPE rfc in RFC)
					xmlWriter.WriteElementString("RFC", H263RTPRFC.GetNameFromType(rfc));
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			int iBegin=0;
			string element="";
			ArrayList temparray = new ArrayList() ;

			sqcifMPI = GetElementAsInt(sXML, "sqcifMPI");
			qcifMPI = GetElementAsInt(sXML, "qcifMPI");
			cifMPI = GetElementAsInt(sXML, "cifMPI");
			cif4MPI = GetElementAsInt(sXML, "cif4MPI");
			cif16MPI = GetElementAsInt(sXML, "cif16MPI");

			// get the custom mpi xml string and parse it further
			string customMPIxml = GetElement(sXML, "customMPI");
			// An empty fragment leaves customMPI unassigned, so it stays null on a new object and
			// no CustomMPI parsing happens.
			if(customMPIxml != "" )
			{
				customMPI = new CustomMPI();
				customMPI.DeserializeProperties(customMPIxml);
			}

			temporalSpatialTradeOffCapability = GetElementAsBool(sXML, "temporalSpatialTradeOffCapability");
			errorCompensation = GetElementAsBool(sXML, "errorCompensation");

			// deserialize array of codec based setting
			iBegin = 0;
			// The cursor and scratch list are reset before each array so this pass scans sXML from
			// the start and collects only annexes; the RFC pass below repeats the reset for the
			// same reason.
			temparray.Clear();
			// iBegin is passed by reference so each call resumes after the previous match; the
			// loop stops at the first empty result.
			element = GetElement(sXML, "annexes", ref iBegin);
			while ( element != "" )
			{
				H263Annexes.TYPE newax = H263Annexes.TYPE.UNDEFINED;
				newax = H263Annexes.GetTypeFromName(element);
				temparray.Add(newax);
				element = GetElement(sXML, "annexes", ref iBegin);
			}
			// Example: three annexes elements leave temparray.Count at 3, giving an array of
			// length 3 filled in the order found; with none, annexes is not assigned and keeps its
			// earlier value.
			if(temparray.Count >0)
			{
				annexes = new H263Annexes.TYPE[temparray.Count];
				for ( int i = 0; i < temparray.Count; i++ )
				{
					annexes[i] = (H263Annexes.TYPE)temparray[i];
				}
			}

			// deserialize array of codec based setting
			iBegin = 0;
			temparray.Clear();
			element = GetElement(sXML, "RFC", ref iBegin);
			while ( element != "" )
			{
				H263RTPRFC.TYPE newrfc = H263RTPRFC.TYPE.UNDEFINED;
				newrfc = H263RTPRFC.GetTypeFromName(element);
				temparray.Add(newrfc);
				element = GetElement(sXML, "RFC", ref iBegin);
			}
			if(temparray.Count >0)
			{
				RFC = new H263RTPRFC.TYPE[temparray.Count];
				for ( int i = 0; i < temparray.Count; i++ )
				{
					RFC[i] = (H263RTPRFC.TYPE)temparray[i];
				}
			}
		}
	}

	// H264.
	public class H264Format : XMLObject
	{
	   /// <summary>
	   /// Holds H.264 settings as enums, integers, two flags, one unsigned size and two strings;
	   /// every field takes part in Equals and has its own element.
	   /// </summary>
	   public H264Profile.TYPE profile;
	   public int profile_iop;
      public H264Level.TYPE level;
      public int customMaxMBPS;
      public int customMaxFS;
      public int customMaxDPB;
      public int customMaxBR;
      public int customMaxCPB;
	   public int packetizationMode;
      public bool parameterAdd;
	   public bool redundantPicCap;
	   /// <summary>
	   /// Unsigned field: written with Convert.ToString and read with GetElementAsUInt, so it stays
	   /// unsigned across the round trip instead of passing through an int.
	   /// </summary>
	   public UInt32 maxRcmdNaluSize;
      /// <summary>
      /// The two parameter-set strings are stored as raw element text and compared by content in
      /// Equals.
      /// </summary>
      public String nearSpropParameterSets;
	   public String farSpropParameterSets;

      #region public static bool operator ==(H264Format lhs, H264Format rhs)
	   public static bool operator ==(H264Format lhs, H264Format rhs) 
		{
			// If both are null, return true.
			if (((object)lhs == null) && ((object)rhs == null))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if (((object)lhs == null) || ((object)rhs == null))
			{
				return false;
			}
		
			// new operator 
			return lhs.Equals((object)rhs);
		}
      #endregion
	
      #region public static bool operator !=(H264Format lhs, H264Format rhs)
      public static bool operator !=(H264Format lhs, H264Format rhs) 
		{
			return !(lhs == rhs);
		}
      #endregion
		
      #region public override bool Equals(object obj)
      public override bool Equals(object obj) 
		{ 
         if ((obj as H264Format) == null)
			{
				return false;
			}
			else if(!base.Equals(obj))
			{
				return false;
			}
			else
			{
				H264Format rhsObj = (H264Format)obj;
			
				/* check each attribute */
				if( profile != rhsObj.profile )
					return false;
				if( profile_iop != rhsObj.profile_iop )
					return false;
				if( level != rhsObj.level )
					return false;
				if( customMaxMBPS != rhsObj.customMaxMBPS )
					return false;
				if( customMaxFS != rhsObj.customMaxFS )
					return false;
				if( customMaxDPB != rhsObj.customMaxDPB )
					return false;
				if( customMaxBR != rhsObj.customMaxBR )
					return false;
				if( customMaxCPB != rhsObj.customMaxCPB )
					return false;
				if( packetizationMode != rhsObj.packetizationMode )
					return false;
				if( parameterAdd != rhsObj.parameterAdd )
					return false;
				if( redundantPicCap != rhsObj.redundantPicCap )
					return false;
				if( maxRcmdNaluSize != rhsObj.maxRcmdNaluSize )
					return false;
				// String inequality compares contents, so two separately read strings with the
				// same text are equal.
				if( nearSpropParameterSets != rhsObj.nearSpropParameterSets )
					return false;
				if( farSpropParameterSets != rhsObj.farSpropParameterSets )
					return false;

				return true;
			}
		}
      #endregion

      public override int GetHashCode() { return base.GetHashCode(); }

      public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
			// Profile and level go out as names from H264Profile and H264Level and come back
			// through GetTypeFromName, so each name mapping must invert its reverse for the values
			// to survive.
			xmlWriter.WriteElementString("profile", H264Profile.GetNameFromType(profile));
			xmlWriter.WriteElementString("profile_iop", Convert.ToString(profile_iop));
			xmlWriter.WriteElementString("level", H264Level.GetNameFromType(level));
			xmlWriter.WriteElementString("customMaxMBPS", Convert.ToString(customMaxMBPS));
			xmlWriter.WriteElementString("customMaxFS", Convert.ToString(customMaxFS));
			xmlWriter.WriteElementString("customMaxDPB", Convert.ToString(customMaxDPB));
			xmlWriter.WriteElementString("customMaxBR",  Convert.ToString(customMaxBR));
			xmlWriter.WriteElementString("customMaxCPB", Convert.ToString(customMaxCPB));
			xmlWriter.WriteElementString("packetizationMode", Convert.ToString(packetizationMode));
			WriteBoolElement(xmlWriter, "parameterAdd", parameterAdd);
			WriteBoolElement(xmlWriter, "redundantPicCap", redundantPicCap);
			xmlWriter.WriteElementString("maxRcmdNaluSize", Convert.ToString(maxRcmdNaluSize));
			xmlWriter.WriteElementString("nearSpropParameterSets", nearSpropParameterSets);
			xmlWriter.WriteElementString("farSpropParameterSets", farSpropParameterSets);
		}

		public override void DeserializeProperties(string sXML)
		{
			profile = H264Profile.GetTypeFromName(GetElement(sXML, "profile"));
			profile_iop = GetElementAsInt(sXML, "profile_iop");
			level = H264Level.GetTypeFromName(GetElement(sXML, "level"));
			customMaxMBPS = GetElementAsInt(sXML, "customMaxMBPS");
			customMaxFS = GetElementAsInt(sXML, "customMaxFS");
			customMaxDPB = GetElementAsInt(sXML, "customMaxDPB");
			customMaxBR = GetElementAsInt(sXML, "customMaxBR");
			customMaxCPB = GetElementAsInt(sXML, "customMaxCPB");
			packetizationMode = GetElementAsInt(sXML, "packetizationMode");
			parameterAdd = GetElementAsBool(sXML, "parameterAdd");
			redundantPicCap = GetElementAsBool(sXML, "redundantPicCap");
			maxRcmdNaluSize = GetElementAsUInt(sXML, "maxRcmdNaluSize");
			// The parameter-set strings are taken as raw element text with GetElement, with no
			// numeric conversion.
			nearSpropParameterSets = GetElement(sXML, "nearSpropParameterSets");
			farSpropParameterSets = GetElement(sXML, "farSpropParameterSets");
		}
	}

	// H264SVC.
   public class OpPointDesc : XMLObject
	{
      /// <summary>
      /// Ten integer descriptors for one operation point, each written as decimal text and compared
      /// one by one in Equals.
      /// </summary>
      public int layerId;
      public int temporalId;
      public int dependencyId;
      public int qualityId;
      public int profileLevelId;
      public int avgFrameRate;
      public int width;
      public int height;
      public int avgBitrate;
      public int maxBitrate;

      #region public static bool operator ==(OpPointDesc lhs, OpPointDesc rhs)
		public static bool operator ==(OpPointDesc lhs, OpPointDesc rhs) 
		{
			// If both are null, return true.
			if (((object)lhs == null) && ((object)rhs == null))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if (((object)lhs == null) || ((object)rhs == null))
			{
				return false;
			}
		
			// new operator 
			return lhs.Equals((object)rhs);
		}
      #endregion
	
      #region public static bool operator !=(OpPointDesc lhs, OpPointDesc rhs)
      public static bool operator !=(OpPointDesc lhs, OpPointDesc rhs) 
		{
			return !(lhs == rhs);
		}
      #endregion
		
      #region public override bool Equals(object obj)
      public override bool Equals(object obj) 
		{ 
         if ((obj as OpPointDesc) == null)
			{
				return false;
			}
			else if(!base.Equals(obj))
			{
				return false;
			}
			else
			{
				OpPointDesc rhsObj = (OpPointDesc)obj;
			
				/* check each attribute */
				if( layerId != rhsObj.layerId )
					return false;				
				if( temporalId != rhsObj.temporalId )
               return false;
				if( dependencyId != rhsObj.dependencyId )
					return false;
				if( qualityId != rhsObj.qualityId )
					return false;
				if( profileLevelId != rhsObj.profileLevelId )
					return false;
				if( avgFrameRate != rhsObj.avgFrameRate )
					return false;
				if( width != rhsObj.width )
					return false;
				if( height != rhsObj.height )
               return false;
				if( avgBitrate != rhsObj.avgBitrate )
					return false;
				if( maxBitrate != rhsObj.maxBitrate )
					return false;

				return true;
			}
		}
      #endregion

      public override int GetHashCode() { return base.GetHashCode(); }

      public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("layerId", Convert.ToString(layerId));
			xmlWriter.WriteElementString("temporalId", Convert.ToString(temporalId));
			xmlWriter.WriteElementString("dependencyId", Convert.ToString(dependencyId));
			xmlWriter.WriteElementString("qualityId", Convert.ToString(qualityId));		
			xmlWriter.WriteElementString("profileLevelId", Convert.ToString(profileLevelId));	
			xmlWriter.WriteElementString("avgFrameRate", Convert.ToString(avgFrameRate));
			xmlWriter.WriteElementString("width", Convert.ToString(width));
			xmlWriter.WriteElementString("height", Convert.ToString(height));
			xmlWriter.WriteElementString("avgBitrate", Convert.ToString(avgBitrate));
			xmlWriter.WriteElementString("maxBitrate", Convert.ToString(maxBitrate));
		}
		public override void DeserializeProperties(string sXML)
		{
			layerId = GetElementAsInt(sXML, "layerId");
         temporalId = GetElementAsInt(sXML, "temporalId");
         dependencyId = GetElementAsInt(sXML, "dependencyId");
         qualityId = GetElementAsInt(sXML, "qualityId");
         profileLevelId = GetElementAsInt(sXML, "profileLevelId");
         avgFrameRate = GetElementAsInt(sXML, "avgFrameRate");
         width = GetElementAsInt(sXML, "width");
         height = GetElementAsInt(sXML, "height");
         avgBitrate = GetElementAsInt(sXML, "avgBitrate");
         maxBitrate = GetElementAsInt(sXML, "maxBitrate");
		}
	}

   public class H264SVCFormat : XMLObject
	{
		/// <summary>
		/// The field and its element are both spelled h246Format; SerializeProperties and
		/// DeserializeProperties use that same element name, so renaming one side alone would stop
		/// the nested H264Format from being read back.
		/// </summary>
		public H264Format h246Format;
		/// <summary>
		/// May be null, and its entries may also be null, which SerializeProperties skips.
		/// </summary>
		public OpPointDesc[] spropOperationPointInfo;
		public int scalableLayerId;

      #region public static bool operator ==(H264SVCFormat lhs, H264SVCFormat rhs)
		public static bool operator ==(H264SVCFormat lhs, H264SVCFormat rhs) 
		{
			// If both are null, return true.
			if (((object)lhs == null) && ((object)rhs == null))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if (((object)lhs == null) || ((object)rhs == null))
			{
				return false;
			}
		
			// new operator 
			return lhs.Equals((object)rhs);
		}
      #endregion
	
      #region public static bool operator !=(H264SVCFormat lhs, H264SVCFormat rhs)
      public static bool operator !=(H264SVCFormat lhs, H264SVCFormat rhs) 
		{
			return !(lhs == rhs);
		}
      #endregion
		
      #region public override bool Equals(object obj)
      public override bool Equals(object obj) 
		{ 
         if ((obj as H264SVCFormat) == null)
			{
				return false;
			}
			else if(!base.Equals(obj))
			{
				return false;
			}
			else
			{
				// h246Format is compared with the H264Format operator, so null on both sides
				// matches and otherwise every H.264 field must agree.
				H264SVCFormat rhsObj = (H264SVCFormat)obj;
			
				/* check each attribute */
				if( h246Format != rhsObj.h246Format )
					return false;
				
				/* check for nulls */
				if(  ((spropOperationPointInfo == null) && (rhsObj.spropOperationPointInfo != null)) ||
					 ((spropOperationPointInfo != null) && (rhsObj.spropOperationPointInfo == null))    )
				{
					return false;
				}
				if( (spropOperationPointInfo != null) && (rhsObj.spropOperationPointInfo != null) )
				{
					if(spropOperationPointInfo.Length != rhsObj.spropOperationPointInfo.Length)
						return false;

					for(int i=0;i<spropOperationPointInfo.Length;i++)
					{
						// Element comparison uses the OpPointDesc operator, so a null entry equals
						// only a null entry at the same index.
						if(spropOperationPointInfo[i] != rhsObj.spropOperationPointInfo[i])
							return false;
					}
				}

				if( scalableLayerId != rhsObj.scalableLayerId )
					return false;
			
				return true;
			}
		}
      #endregion

      public override int GetHashCode() { return base.GetHashCode(); }

      /// <summary>
      /// Writes the optional h246Format wrapper, then the non-null op points, then scalableLayerId,
      /// which is always written.
      /// </summary>
      public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
			// serialize h264 format
			if(h246Format != null)
			{
				xmlWriter.WriteStartElement("h246Format");
				h246Format.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}

			// serialize op point desc
			if(spropOperationPointInfo != null)
			{
				foreach(OpPointDesc op in spropOperationPointInfo)
				{
					// Null entries are skipped, so an array [a, null, b] writes two
					// spropOperationPointInfo elements and comes back as an array of length 2.
					if( op == null )
							continue;

					// Each entry is wrapped in its own spropOperationPointInfo element, so
					// deserialization can hand each fragment to a new OpPointDesc.
					xmlWriter.WriteStartElement("spropOperationPointInfo");
					op.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}

			xmlWriter.WriteElementString("scalableLayerId", Convert.ToString(scalableLayerId));		
		}
		/// <summary>
		/// Rebuilds the nested H264Format, then the op-point list, then scalableLayerId; an
		/// ArrayList collects op points before they are copied into an exact-size array.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			int iBegin=0;
			string element="";
			ArrayList temparray = new ArrayList() ;

			// h264 format
			string h264xml = GetElement(sXML, "h246Format");
			// An empty fragment leaves h246Format unset; otherwise a new H264Format parses only
			// that fragment.
			if(h264xml != "" )
			{
				h246Format = new H264Format();
				h246Format.DeserializeProperties(h264xml);
			}

			// deserialize op point desc
			iBegin = 0;
			temparray.Clear();
			element = GetElement(sXML, "spropOperationPointInfo", ref iBegin);
			while ( element != "" )
			{
				// A fresh OpPointDesc is created for every fragment, so the stored entries never
				// share an instance.
				OpPointDesc op = new OpPointDesc();
				op.DeserializeProperties(element);
				temparray.Add(op);
				element = GetElement(sXML, "spropOperationPointInfo", ref iBegin);
			}
			// This method never creates a zero-length array: with no fragments found the field is
			// left as it was.
			if(temparray.Count >0)
			{
				spropOperationPointInfo = new OpPointDesc[temparray.Count];
				for ( int i = 0; i < temparray.Count; i++ )
				{
					spropOperationPointInfo[i] = (OpPointDesc)temparray[i];
				}
			}	

			scalableLayerId = GetElementAsInt(sXML, "scalableLayerId");
		}
	}

	// video format.
	public class VideoFormat : XMLObject
	{
      /// <summary>
      /// Transmit flag, unsigned sub type and one optional child per codec; any combination of the
      /// four children may be set, and each is written only when non-null.
      /// </summary>
      public bool isTxCodec;
      public uint subType;
      public H261Format h261;
      public H263Format h263;
      public H264Format h264;
      public H264SVCFormat h264SVC;

      #region public static bool operator ==(VideoFormat lhs, VideoFormat rhs)
		/// <summary>
		/// Same null rules as the other operators: two null formats are equal, one null is not, and
		/// otherwise Equals checks the base and every field.
		/// </summary>
		public static bool operator ==(VideoFormat lhs, VideoFormat rhs) 
		{
			// If both are null, return true.
			if (((object)lhs == null) && ((object)rhs == null))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if (((object)lhs == null) || ((object)rhs == null))
			{
				return false;
			}
		
			// new operator 
			return lhs.Equals((object)rhs);
		}
      #endregion
	
      #region public static bool operator !=(VideoFormat lhs, VideoFormat rhs)
      public static bool operator !=(VideoFormat lhs, VideoFormat rhs) 
		{
			return !(lhs == rhs);
		}
      #endregion
		
      #region public override bool Equals(object obj)
      public override bool Equals(object obj) 
		{ 
         if ((obj as VideoFormat) == null)
			{
				return false;
			}
			else if(!base.Equals(obj))
			{
				return false;
			}
			else
			{
				VideoFormat rhsObj = (VideoFormat)obj;
			
				/* check each attribute */
				if( isTxCodec != rhsObj.isTxCodec )
					return false;
				if( subType != rhsObj.subType )
					return false;
				// Each codec child is compared with its own overloaded operator, so children
				// absent on both sides match and present ones are compared field by field.
				if( h261 != rhsObj.h261 )
					return false;
				if( h263 != rhsObj.h263 )
					return false;
				if( h264 != rhsObj.h264 )
					return false;
				if( h264SVC != rhsObj.h264SVC )
					return false;

				return true;
			}
		}
      #endregion

      public override int GetHashCode() { return base.GetHashCode(); }

      public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
			// The flag and sub type are always written; the codec children follow in the fixed
			// order h261, h263, h264, h264SVC, each inside its own wrapper element.
			WriteBoolElement(xmlWriter, "isTxCodec", isTxCodec);
			xmlWriter.WriteElementString("subType", Convert.ToString(subType));

			// serialize H261
			if(h261 != null)
			{
				xmlWriter.WriteStartElement("h261");
				h261.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}

			// serialize H263
			if(h263 != null)
			{
				xmlWriter.WriteStartElement("h263");
				h263.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}

			// serialize H264
			if(h264 != null)
			{
				xmlWriter.WriteStartElement("h264");
				h264.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}

			// serialize H264SVC
			if(h264SVC != null)
			{
				xmlWriter.WriteStartElement("h264SVC");
				h264SVC.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
		}
		/// <summary>
		/// Reads the two scalars, then builds each codec child from its own fragment, so the result
		/// mirrors whichever wrappers SerializeProperties wrote.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			isTxCodec = GetElementAsBool(sXML, "isTxCodec");
			// subType is unsigned on both sides: Convert.ToString writes it as decimal and
			// GetElementAsUInt reads it back.
			subType = GetElementAsUInt(sXML, "subType");

			// h261
			string h261xml = GetElement(sXML, "h261");
			// Each child is built only when its fragment is non-empty, so a missing h261 element
			// leaves the field as it was, null for a new object, and H261Format parsing never
			// runs.
			if(h261xml != "" )
			{
				h261 = new H261Format();
				h261.DeserializeProperties(h261xml);
			}

			// h263
			string h263xml = GetElement(sXML, "h263");
			if(h263xml != "" )
			{
				h263 = new H263Format();
				h263.DeserializeProperties(h263xml);
			}

			// h264
			string h264xml = GetElement(sXML, "h264");
			if(h264xml != "" )
			{
				h264 = new H264Format();
				h264.DeserializeProperties(h264xml);
			}

			// h264 svc
			string h264svcxml = GetElement(sXML, "h264SVC");
			// The h264SVC fragment is parsed by H264SVCFormat, which in turn parses its nested
			// h246Format and op-point fragments, so this one call descends into H264Format and
			// OpPointDesc as well.
			if(h264svcxml != "" )
			{
				h264SVC = new H264SVCFormat();
				h264SVC.DeserializeProperties(h264svcxml);
			}
		}
	}
}

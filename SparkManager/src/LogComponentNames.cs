#region Using Directives

using System;
using System.Xml;

#endregion

namespace SparkManager
{
	/// <summary>
	/// Holds eight component name strings, each preset to a default, and writes or reads them as
	/// eight XML elements named after the fields. Equals compares all eight strings by value after
	/// the base check. DeserializeProperties overwrites every field with what GetElement returns,
	/// so the defaults last only until the first deserialization.
	/// </summary>
	public class LogComponentNames: XMLObject
	{
		#region Constructors and Finalizers

		/// <summary>
		/// Initializes a new instance of the <see cref="LogComponentNames"/> class.
		/// </summary>
		public LogComponentNames()
		{
		}

		#endregion

		#region Methods

		public static bool operator == (LogComponentNames lhs, LogComponentNames rhs)
		{
			if(((object)lhs == null) && ((object)rhs == null))
			{
				return true;
			}
			else if(((object)lhs == null) || ((object)rhs == null))
			{
				return false;
			}
			return lhs.Equals(rhs);
		}

	   	public static bool operator != (LogComponentNames lhs, LogComponentNames rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(Object obj)
		{
			// The `as` result goes through the overloaded ==, which handles null by reference
			// casts, so an argument of another type returns false without recursion.
			if (obj as LogComponentNames == null)
				return false;

			if (!base.Equals(obj))
				return false;

			LogComponentNames readOnlyObj = (LogComponentNames)obj;

			// String != compares contents, so two separately constructed instances that still hold
			// their defaults are equal.
			if (this.SparkCoreLocal != readOnlyObj.SparkCoreLocal)
				return false;
			if (this.SparkAudioGIPS != readOnlyObj.SparkAudioGIPS)
				return false;
			if (this.SparkVideoGIPS != readOnlyObj.SparkVideoGIPS)
				return false;
			if (this.Onexcui != readOnlyObj.Onexcui)
				return false;
			if (this.AVCClientPanel != readOnlyObj.AVCClientPanel)
				return false;
			if (this.AVCCore != readOnlyObj.AVCCore)
				return false;
			if (this.SparkManager != readOnlyObj.SparkManager)
				return false;
			if (this.Onexcuitab != readOnlyObj.Onexcuitab)
				return false;

			return true;
		}

		public override int GetHashCode()
		{
			// The hash ignores the eight strings and comes from the base class alone.
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// The element name is the field name and the element text is the field's value, for
			// example an element SparkCoreLocal containing Spark::Core::Local.
			xmlWriter.WriteElementString("SparkCoreLocal", this.SparkCoreLocal);
			xmlWriter.WriteElementString("SparkAudioGIPS", this.SparkAudioGIPS);
			xmlWriter.WriteElementString("SparkVideoGIPS", this.SparkVideoGIPS);
			xmlWriter.WriteElementString("Onexcui", this.Onexcui);
			xmlWriter.WriteElementString("AVCClientPanel", this.AVCClientPanel);
			xmlWriter.WriteElementString("AVCCore", this.AVCCore);
			xmlWriter.WriteElementString("SparkManager", this.SparkManager);
			xmlWriter.WriteElementString("Onexcuitab", this.Onexcuitab);
		}

		/// <summary>
		/// Each field is assigned from GetElement with no check, so whatever GetElement returns for
		/// a given name replaces the default.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			// Deserialize SparkCoreLocal
			this.SparkCoreLocal = GetElement(sXML, "SparkCoreLocal");

			// Deserialize SparkAudioGIPS
			this.SparkAudioGIPS = GetElement(sXML, "SparkAudioGIPS");

			// Deserialize SparkVideoGIPS
			this.SparkVideoGIPS = GetElement(sXML, "SparkVideoGIPS");

			// Deserialize Onexcui
			this.Onexcui = GetElement(sXML, "Onexcui");

			// Deserialize AVCClientPanel
			this.AVCClientPanel = GetElement(sXML, "AVCClientPanel");

			// Deserialize AVCCore
			this.AVCCore = GetElement(sXML, "AVCCore");

			// Deserialize SparkManager
			this.SparkManager = GetElement(sXML, "SparkManager");

			// Deserialize Onexcuitab
			this.Onexcuitab = GetElement(sXML, "Onexcuitab");
		}

		#endregion

        #region Public delegates constants events

        /// <summary>
        /// These are public and not readonly, so callers can replace the defaults before
        /// serializing.
        /// </summary>
        public string SparkCoreLocal = "Spark::Core::Local";
        public string SparkAudioGIPS = "Spark::Audio::GIPS";
        public string SparkVideoGIPS = "Spark::Video::GIPS";
        public string Onexcui = "onexcui";
        public string AVCClientPanel = "AVC::ClientPanel";
        public string AVCCore = "AVC::Core";
        public string SparkManager = "SparkManager";
        public string Onexcuitab = "oneacuitab";

        #endregion
    }
}

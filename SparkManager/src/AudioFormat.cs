/*
 * Holds audio and media format descriptions that compare by value and convert to and from XML.
 * MediaFormat carries payload, codec and bit-rate values plus optional VideoFormat and AudioFormat
 * children. Its SerializeProperties writes each child inside a named wrapper element only when the
 * child is set, and its DeserializeProperties rebuilds a child only when that wrapper's text is
 * non-empty. Equality in both classes first requires base.Equals to pass, then compares every
 * field, with nested formats compared through their own null-aware operators.
 */
using System;
using System.Xml;

namespace SparkManager
{
   // audio format.
   public class AudioFormat : XMLObject
	{
      public int sampleRate;
      public int frameRate;
      public int packetSize;
      public int channels;

      #region public static bool operator ==(AudioFormat lhs, AudioFormat rhs)
		/// <summary>
		/// Both operands are cast to object so the null tests use reference comparison instead of
		/// calling this operator again, which would recurse without end. Two nulls are equal, one
		/// null is not, and otherwise Equals decides.
		/// </summary>
		public static bool operator ==(AudioFormat lhs, AudioFormat rhs) 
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
	
      #region public static bool operator !=(AudioFormat lhs, AudioFormat rhs)
      public static bool operator !=(AudioFormat lhs, AudioFormat rhs) 
		{
			return !(lhs == rhs);
		}
      #endregion
		
      #region public override bool Equals(object obj)
      public override bool Equals(object obj) 
		{ 
         // The as-cast yields null both for a null argument and for an object of another type, so
         // either case returns false before any field is read.
         if ((obj as AudioFormat) == null)
			{
				return false;
			}
			else if(!base.Equals(obj))
			{
				return false;
			}
			else
			{
				AudioFormat rhsObj = (AudioFormat)obj;
			
				/* check each attribute */
				if( sampleRate != rhsObj.sampleRate )
					return false;
				if( frameRate != rhsObj.frameRate )
					return false;
				if( packetSize != rhsObj.packetSize )
					return false;
				if( channels != rhsObj.channels )
					return false;
	

				return true;
			}
		}
      #endregion

      public override int GetHashCode() { return base.GetHashCode(); }

      /// <summary>
      /// Writes one child element per field as decimal text; the element names must match the ones
      /// DeserializeProperties looks up, or the values are not read back.
      /// </summary>
      public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("sampleRate", Convert.ToString(sampleRate));
			xmlWriter.WriteElementString("frameRate", Convert.ToString(frameRate));
			xmlWriter.WriteElementString("packetSize", Convert.ToString(packetSize));
			xmlWriter.WriteElementString("channels", Convert.ToString(channels));
		}
		public override void DeserializeProperties(string sXML)
		{
			sampleRate = GetElementAsInt(sXML, "sampleRate");
			frameRate = GetElementAsInt(sXML, "frameRate");
			packetSize = GetElementAsInt(sXML, "packetSize");
			channels = GetElementAsInt(sXML, "channels");
		}
	}

   // media format.
   public class MediaFormat : XMLObject
	{
      public int payloadType;
      public CodecType.TYPE codec;
      public string codecString;
      public int maxBitRate;
      public VideoFormat videoFormat;
      public AudioFormat audioFormat;

      #region public static bool operator ==(MediaFormat lhs, MediaFormat rhs)
		public static bool operator ==(MediaFormat lhs, MediaFormat rhs) 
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
	
      #region public static bool operator !=(MediaFormat lhs, MediaFormat rhs)
      public static bool operator !=(MediaFormat lhs, MediaFormat rhs) 
		{
			return !(lhs == rhs);
		}
      #endregion
		
      #region public override bool Equals(object obj)
      public override bool Equals(object obj) 
		{ 
         if ((obj as MediaFormat) == null)
			{
				return false;
			}
			else if(!base.Equals(obj))
			{
				return false;
			}
			else
			{
				MediaFormat rhsObj = (MediaFormat)obj;
			
				/* check each attribute */
				if( payloadType != rhsObj.payloadType )
					return false;
				if( codec != rhsObj.codec )
					return false;
				if( codecString != rhsObj.codecString )
					return false;
				if( maxBitRate != rhsObj.maxBitRate )
					return false;
				// These use the overloaded VideoFormat and AudioFormat operators, so two null
				// children are equal and two set children are compared field by field rather than
				// by reference.
				if( videoFormat != rhsObj.videoFormat )
					return false;
				if( audioFormat != rhsObj.audioFormat )
					return false;

				return true;
			}
		}
      #endregion

      public override int GetHashCode() { return base.GetHashCode(); }

      public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("payloadType", Convert.ToString(payloadType));
			// The codec enum is stored as the name CodecType.GetNameFromType returns and restored
			// with GetTypeFromName, so the two mappings must stay inverse for the value to
			// survive.
			xmlWriter.WriteElementString("codec", CodecType.GetNameFromType(codec));
			xmlWriter.WriteElementString("codecString", codecString);
			xmlWriter.WriteElementString("maxBitRate",	Convert.ToString(maxBitRate));

			// serialize video format
			if(videoFormat != null)
			{
				// The child's fields go between the start and end tags, so DeserializeProperties
				// can hand that fragment alone to a new VideoFormat.
				xmlWriter.WriteStartElement("videoFormat");
				videoFormat.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}

			// serialize audio format
			if(audioFormat != null)
			{
				xmlWriter.WriteStartElement("audioFormat");
				audioFormat.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
		}
		public override void DeserializeProperties(string sXML)
		{
			payloadType = GetElementAsInt(sXML, "payloadType");
			codec = CodecType.GetTypeFromName(GetElement(sXML, "codec"));
			codecString = GetElement(sXML, "codecString");
			maxBitRate = GetElementAsInt(sXML, "maxBitRate");

			// video format
			string vFormat = GetElement(sXML, "videoFormat");
			// An empty result is treated as no video format: the field is then left untouched,
			// which is null on a newly created object.
			if(vFormat != "" )
			{
				videoFormat = new VideoFormat();
				videoFormat.DeserializeProperties(vFormat);
			}

			// audio format
			string aFormat = GetElement(sXML, "audioFormat");
			if(aFormat != "" )
			{
				audioFormat = new AudioFormat();
				audioFormat.DeserializeProperties(aFormat);
			}
		}
	}
}

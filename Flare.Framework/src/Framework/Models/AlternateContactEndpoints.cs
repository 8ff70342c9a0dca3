/*
 * Mutable holder for one alternate endpoint of a contact: a type label, a number and a default
 * flag. Nothing here stops more than one instance from being marked default.
 */
namespace Flare.Framework.Models
{
    public class AlternateContactEndpoints
    {
        private string m_Type;
        private string m_Number;
        private bool m_IsDefault;
        public string Type 
        { 
            get { return m_Type; } 
            set { m_Type = value; } 
        }
        public string Number 
        { 
            get { return m_Number; }
            set { m_Number = value; }
        }
        public bool IsDefault 
        { 
            get { return m_IsDefault; } 
            set { m_IsDefault = value; } 
        }
    }

}

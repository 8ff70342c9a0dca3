using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Flare.Framework.Utility
{
    /// <summary>
    /// Opens a new message in the user's mail program (Simple MAPI), with an optional attachment.
    /// Only one message is open at a time; Completed is raised when the user closes it.
    /// </summary>
    public class EmailMessage
    {
        private const int MAPI_LOGON_UI = 0x1;
        private const int MAPI_DIALOG = 0x8;
        private const int MAPI_TO = 1;

        private static readonly EmailMessage instance = new EmailMessage();

        private EmailMessage()
        {
        }

        public event EventHandler Completed;

        /// <summary>
        /// True while a message opened by Create is still open in the mail program.
        /// </summary>
        public bool IsOpen { get; private set; }

        public static EmailMessage GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Opens the mail program on a new message to address (mailto:).
        /// </summary>
        public static void Launch(string address)
        {
            Process.Start("mailto:" + address);
        }

        /// <summary>
        /// Opens a new message with the given recipient, subject, body and attachment (none when
        /// the path is empty or the file is missing). Returns at once; the message stays open on
        /// a thread of its own until the user sends or closes it.
        /// </summary>
        public void Create(string address, string subject, string body, string attachment)
        {
            this.IsOpen = true;
            var thread = new Thread(() => this.Show(address, subject, body, attachment));
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Show(string address, string subject, string body, string attachment)
        {
            var recipient = new MapiRecipDesc { recipClass = MAPI_TO, name = address, address = "SMTP:" + address };
            var file = new MapiFileDesc { position = -1, path = attachment, name = Path.GetFileName(attachment ?? string.Empty) };
            bool hasFile = !string.IsNullOrEmpty(attachment) && File.Exists(attachment);

            IntPtr recipients = IntPtr.Zero;
            IntPtr files = IntPtr.Zero;
            try
            {
                recipients = Marshal.AllocHGlobal(Marshal.SizeOf(recipient));
                Marshal.StructureToPtr(recipient, recipients, false);
                if (hasFile)
                {
                    files = Marshal.AllocHGlobal(Marshal.SizeOf(file));
                    Marshal.StructureToPtr(file, files, false);
                }

                var message = new MapiMessage
                {
                    subject = subject,
                    noteText = body,
                    recipCount = string.IsNullOrEmpty(address) ? 0 : 1,
                    recips = string.IsNullOrEmpty(address) ? IntPtr.Zero : recipients,
                    fileCount = hasFile ? 1 : 0,
                    files = files
                };
                MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_DIALOG | MAPI_LOGON_UI, 0);
            }
            catch (DllNotFoundException)
            {
                // No Simple MAPI on this machine: the message cannot be opened.
            }
            catch (EntryPointNotFoundException)
            {
            }
            finally
            {
                if (recipients != IntPtr.Zero)
                {
                    Marshal.DestroyStructure(recipients, typeof(MapiRecipDesc));
                    Marshal.FreeHGlobal(recipients);
                }
                if (files != IntPtr.Zero)
                {
                    Marshal.DestroyStructure(files, typeof(MapiFileDesc));
                    Marshal.FreeHGlobal(files);
                }

                this.IsOpen = false;
                EventHandler handler = this.Completed;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr uiParam, MapiMessage message, int flags, int reserved);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiRecipDesc
        {
            public int reserved;
            public int recipClass;
            public string name;
            public string address;
            public int eIDSize;
            public IntPtr entryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiFileDesc
        {
            public int reserved;
            public int flags;
            public int position;
            public string path;
            public string name;
            public IntPtr type;
        }
    }
}

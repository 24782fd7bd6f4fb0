/*
 * Writes a list of database commands to a binary stream and rebuilds such a list from one. The
 * layout is an Int32 count followed by the commands in order. On reading, each entry must begin
 * with an Int32 type code, which picks the CommandBase subclass to build before that object reads
 * the rest of its own data.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace ExcelPlus.Net
{
    public class Packet
    {
        private List<IDBCommand> commands = new List<IDBCommand>();

        internal List<IDBCommand> Commands
        {
            get { return commands; }
            set { commands = value; }
        }

        public virtual void WriteToStream(BinaryWriter br)
        {
            br.Write(commands.Count);
            for(int i=0;i<commands.Count;i++)
            {
                commands[i].WriteToStream(br);
            }
        }

        public virtual void ReadFromStream(BinaryReader br)
        {
            int count = 0;
            count = br.ReadInt32();
            // Reading replaces rather than appends: earlier commands are dropped so the list holds
            // only what the stream describes.
            if(commands.Count>0)
                commands.Clear();
            CommandBase cmd;
            DBCommandType ct;
            for(int i=0;i<count;i++)
            {
                ct = (DBCommandType)br.ReadInt32();
                switch (ct)
                {
                    case DBCommandType.Insert:
                        cmd = new AddCommand();
                        break;
                    case DBCommandType.InsertZK:
                        cmd = new AddZKCommand();
                        break;
                    case DBCommandType.InsertCK:
                        cmd = new AddCKCommand();
                        break;
                    case DBCommandType.InsertFK:
                        cmd = new AddFKCommand();
                        break;
                    case DBCommandType.InsertPOS:
                        cmd = new AddPOSCommand();
                        break;
                    // Any code outside the listed cases is still built as an AddCommand, and the
                    // object keeps the code actually read.
                    default:
                        cmd = new AddCommand();
                        break;
                }
                // The type is taken from the stream value, not from the subclass, so a
                // default-case AddCommand still records its original code.
                cmd.CommandType = ct;
                cmd.ReadFromStream(br);
                commands.Add(cmd);
            }
        }
    }
}

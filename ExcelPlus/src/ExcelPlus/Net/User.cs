/*
 * Holds one peer's id, display name, endpoint and online flag as plain read/write properties with
 * no checks. The two- and three-argument constructors leave online false. The two-argument one
 * also leaves the endpoint null until EndPointManage assigns one when a connection is accepted.
 */
namespace ExcelPlus.Net
{
    using System.Net;

    internal class User
    {
        private short id;
        private System.Net.IPEndPoint ip;
        private string name;
        private bool online;

        /// <summary>
        /// IP stays null here, which TryGetUserIP reports as not connected.
        /// </summary>
        public User(short id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public User(short id, string name, System.Net.IPEndPoint ip)
        {
            this.id = id;
            this.name = name;
            this.ip = ip;
        }

        public User(short id, string name, System.Net.IPEndPoint ip, bool online)
        {
            this.id = id;
            this.name = name;
            this.ip = ip;
            this.online = online;
        }

        public short Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public IPEndPoint IP
        {
            get
            {
                return this.ip;
            }
            set
            {
                this.ip = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public bool Online
        {
            get
            {
                return this.online;
            }
            set
            {
                this.online = value;
            }
        }
    }
}

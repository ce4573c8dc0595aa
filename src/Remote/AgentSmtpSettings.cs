/*
 * SMTP server options serialized as a data contract, with value equality, a matching hash and a
 * flat copy. Every member is a string, int or bool, so Clone produces a fully independent copy.
 */
using System.Runtime.Serialization;

namespace AgentCore.Data.Remote
{
    [DataContract(Name = "AgentSmtpSettings", Namespace = "Agent")]
    public class AgentSmtpSettings
    {
        /// <summary>
        /// Port 25 is the default for a newly constructed object.
        /// </summary>
        public AgentSmtpSettings()
        {
            SmtpPort = 25;
        }

        [DataMember]
        public string SmtpServer { get; set; }

        [DataMember]
        public int SmtpPort { get; set; }

        [DataMember]
        public string User { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public bool UseSsl { get; set; }

        [DataMember]
        public string DefaultSender { get; set; }

        protected bool Equals(AgentSmtpSettings other)
        {
            // Compares all six members; strings are compared ordinally, so case differences make
            // settings unequal.
            return string.Equals(SmtpServer, other.SmtpServer) && SmtpPort == other.SmtpPort
                && string.Equals(User, other.User) && string.Equals(Password, other.Password)
                && UseSsl.Equals(other.UseSsl) && string.Equals(DefaultSender, other.DefaultSender);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact same runtime type, so derived instances never equal this one.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((AgentSmtpSettings)obj);
        }

        public override int GetHashCode()
        {
            // Mixes the six members compared by Equals, multiplying by 397 between each; unchecked
            // lets the product wrap.
            unchecked
            {
                var hashCode = (SmtpServer != null ? SmtpServer.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ SmtpPort;
                hashCode = (hashCode * 397) ^ (User != null ? User.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Password != null ? Password.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ UseSsl.GetHashCode();
                hashCode = (hashCode * 397) ^ (DefaultSender != null ? DefaultSender.GetHashCode() : 0);
                return hashCode;
            }
        }

        public AgentSmtpSettings Clone()
        {
            return new AgentSmtpSettings
            {
                DefaultSender = DefaultSender,
                Password = Password,
                SmtpPort = SmtpPort,
                SmtpServer = SmtpServer,
                UseSsl = UseSsl,
                User = User
            };
        }
    }
}

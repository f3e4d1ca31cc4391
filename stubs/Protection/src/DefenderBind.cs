// Stand-in for Tortetra.ALRILIX.Framework.Protection.DefenderBind, the licence layer (dongle, licence
// server, cloud licence), which is not in the tree: only the members the Builder calls.
// It ALWAYS REFUSES: no licence system is present, so no builder licence is ever granted; no key,
// setting or argument changes that, and InitRemote contacts nothing.
using System;

namespace Tortetra.ALRILIX.Framework.Protection {
    public static class DefenderBind {
        public enum eProtectionType { automatic }
        public enum eLockManMode { full_mode }
        public enum eBuilderLicence { no_licence }

        /// <summary>1 when a cloud licence is in use; there is none here.</summary>
        public static int IsTenDukeLicence() {
            return 0;
        }

        public static void SimpleInit( string[] args ) {
        }

        public static void InitFull( eProtectionType type, object owner, string product, object settings, string protectionFile ) {
        }

        /// <summary>Takes the licence server's address and contacts nothing.</summary>
        public static void InitRemote( string address ) {
        }

        /// <summary>There are no protection settings to offer; nothing is shown.</summary>
        public static void CallProtectionSettings( eLockManMode mode ) {
        }

        public static eBuilderLicence BuilderLicence => eBuilderLicence.no_licence;

        public static void Release() {
        }

        public static void ReleaseLicence() {
        }
    }
}

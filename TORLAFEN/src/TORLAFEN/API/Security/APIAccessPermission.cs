/*
 * Defines a code access permission that is either fully unrestricted or has no access, with no
 * partial states. A private nested serializer writes and reads the permission as an IPermission
 * XML element whose unrestricted attribute carries the state. Copy, Intersect and Union build new
 * instances from that state. Intersect and Union choose their result through IsSubsetOf, which
 * looks only at whether the target is an unrestricted APIAccessPermission.
 */
using System;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;

namespace TORLAFEN.API.Security
{
    #region APIAccessPermission
    [Serializable]
    [Browsable(false)]
    public sealed class APIAccessPermission : CodeAccessPermission, IUnrestrictedPermission
    {
        #region SecurityElementSerializer

        private class SecurityElementSerializer : ISecurityEncodable
        {
            private const string ELEMENT_NAME = "IPermission";
            private const string CLASS_ATTR = "class";
            private const string VERSION_ATTR = "version";
            private const string UNRESTRICTED_ATTR = "unrestricted";
            private const string VERSION = "1.0";
            private readonly APIAccessPermission permission;

            public SecurityElementSerializer(APIAccessPermission permission)
            {
                this.permission = permission;
            }

            #region ISecurityEncodable Members

            public SecurityElement ToXml()
            {
                SecurityElement element = new SecurityElement(ELEMENT_NAME);
                Type type = typeof(APIAccessPermission);
                // Double quotes in the assembly display name are swapped for single quotes before
                // the name goes into the class attribute value.
                string assemblyName = type.Assembly.ToString().Replace('"', '\'');
                element.AddAttribute(CLASS_ATTR, type.FullName + ", " + assemblyName);
                element.AddAttribute(VERSION_ATTR, VERSION);
                // Writes bool.ToString(), "True" or "False", which Boolean.TryParse in FromXml
                // reads back.
                element.AddAttribute(UNRESTRICTED_ATTR, permission.IsUnrestricted().ToString());
                return element;
            }

            public void FromXml(SecurityElement element)
            {
                string s = element.Attribute(UNRESTRICTED_ATTR);
                bool boolValue;
                // A missing or unparsable unrestricted attribute yields false, so unreadable XML
                // gives a restricted permission.
                permission.isUnrestricted = !Boolean.TryParse(s, out boolValue) ? false : boolValue;
            }

            #endregion
        }
        #endregion // SecurityElementSerializer

        private readonly SecurityElementSerializer serializer;
        private bool isUnrestricted;

        public APIAccessPermission(PermissionState permState)
        {
            // Any state other than Unrestricted, including None, gives a restricted permission.
            isUnrestricted = permState == PermissionState.Unrestricted;
            serializer = new SecurityElementSerializer(this);
        }

        #region ISecurityEncodable Members

        public override SecurityElement ToXml()
        {
            return serializer.ToXml();
        }

        public override void FromXml(SecurityElement elem)
        {
            serializer.FromXml(elem);
        }

        #endregion // ISecurityEncodable Members

        #region IPermission Members

        public override IPermission Copy()
        {
            return new APIAccessPermission(IsUnrestricted() ? PermissionState.Unrestricted : PermissionState.None);
        }

        public override IPermission Intersect(IPermission other)
        {
            // Example: None with Unrestricted gives a copy of None, and Unrestricted with None
            // gives a copy of the None argument; two None permissions give null, since neither is
            // a subset.
            if (IsSubsetOf(other))
                return Copy();
            else if (other.IsSubsetOf(this))
                return other.Copy();
            return null;
        }

        public override IPermission Union(IPermission other)
        {
            // Example: None with Unrestricted, or Unrestricted with None, gives an Unrestricted
            // copy; two None permissions give null.
            if (IsSubsetOf(other))
                return other.Copy();
            if (other.IsSubsetOf(this))
                return Copy();
            return null;
        }

        public override bool IsSubsetOf(IPermission target)
        {
            var permission = target as APIAccessPermission;
            // Depends only on target: true when it is an unrestricted APIAccessPermission, and
            // false for null, other permission types or a restricted one, whatever this instance's
            // state.
            return permission != null && permission.IsUnrestricted() ? true : false;
        }

        #endregion // IPermission Members

        #region IUnrestrictedPermission Members

        public bool IsUnrestricted()
        {
            return isUnrestricted;
        }

        #endregion // IUnrestrictedPermission Members
    }
    #endregion // APIAccessPermission
}

/*
 * Pairs a policy ID with a domain ID. Equality and the hash code use only PolicyID, so two pairs
 * with the same policy but different domains count as equal and collide in sets and dictionaries.
 * Domain is taken from the low four bits of DomainID.
 */
using System;
using Common.Communication;

namespace BELBERIA.ComplianceTests
{
    public class DomainPolicyPair : IEquatable<DomainPolicyPair>
    {
        public byte PolicyID { get; private set; }
        public byte DomainID { get; private set; }

        /// <summary>
        /// The high nibble is dropped before the cast: for DomainID 0x21 the domain is built from
        /// 1.
        /// </summary>
        public NodeManagerDomain Domain { get { return (NodeManagerDomain)(DomainID & 0x0F); } }

        public DomainPolicyPair(byte policyID, byte domainID)
        {
            this.PolicyID = policyID;
            this.DomainID = domainID;
        }

        public bool Equals(DomainPolicyPair other)
        {
            if (other == null)
            {
                return false;
            }

            return this.PolicyID == other.PolicyID;
        }

        public override bool Equals(object obj)
        {
            // object.Equals compares references, so the same instance is equal without a field
            // check.
            if (base.Equals(obj))
            {
                return true;
            }

            return Equals(obj as DomainPolicyPair);
        }

        public override int GetHashCode()
        {
            return this.PolicyID;
        }
    }
}

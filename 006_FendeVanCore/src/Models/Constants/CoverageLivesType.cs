namespace FendeVan.Core.Models.Constants
{
    public enum CoverageLivesType
    {
        /// <summary>
        /// Both (9) asks for both the single and joint quotes. BothJoints (10) asks for both joint
        /// forms.
        /// </summary>
        Single = 1,

        JointFirstToDie = 2,

        JointLastToDie = 3,

        /// <summary>
        /// Both is a value used to match quotes with either single or group life coverage. If you select both it means you also need both the single and group lives quote
        /// </summary>
        Both = 9,

        /// <summary>
        /// Both Joint life forms, not multiple coverage thats "Both". These are 'and' permutations of "First" and "Last" death joint types.
        /// </summary>
        BothJoints = 10,

        BothJointsWithoutPaidFirstDeath = 11,

        JointLastToDiePaidFirstDeath = 20,
        Individual = 21,
        Insureds = 22,
        OnePerson = 23,
        Principal = 24,
        SingleLife = 25,
        TwoPeoples = 26,
        // Delegue and Tiers (a delegate's and a third party's coverage) are codes chosen here.
        Delegue = 41,
        Tiers = 42,
        // The two lives types of the web's ProtectionViewModel that take up to two insureds: codes chosen here.
        IPAPremier = 43,
        IPAParent = 44
    }
}

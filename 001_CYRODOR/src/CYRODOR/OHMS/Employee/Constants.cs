namespace CYRODOR.OHMS.Employee
{
    /// <summary>
    /// Ids and codes shared with the back-end web API.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Ids at or below this value are new records that the back end has not stored yet.
        /// </summary>
        public const int DefaultPrimaryKeyValue = 0;

        public enum ApplicationGroups
        {
            SickLeave = 1,
            FMLA = 2,
            Personal = 3,
            DaysOff = 5
        }

        public enum AbsenceCaseStatuses
        {
            Cancelled = 9,
            CancelRequested = 10
        }

        public enum EmailAbsTypeEnums
        {
            CreateNewAbsence = 1,
            ModifyAbsence = 2,
            CancelAbsence = 3
        }

        /// <summary>
        /// Status codes of the back end's absence availability check.
        /// </summary>
        public enum ValidationStatusCode
        {
            DaysOff = 107,
            PermissionNotNeeded = 200,
            SuccessNeedPermission = 201,
            SuccessNeedStateFormAndPermission = 202
        }
    }

    /// <summary>
    /// FMLA leave reason ids, each the one whose section the Create view shows for it.
    /// </summary>
    public enum ReasonConstant
    {
        Birth = 1,
        ManageChildCare = 2,
        Adoption = 3,
        Family = 4,
        Care = 5,
        TransportationArrange = 5,
        Military = 6
    }
}

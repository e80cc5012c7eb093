/*
 * Declares the fixed option sets that request and response models use, each an enum whose JSON
 * form is a string and not a number. Every enum carries Newtonsoft's StringEnumConverter, and
 * every member carries an EnumMember attribute whose Value is the exact text written to and
 * matched from JSON. In all of these enums that text equals the member name. The explicit numbers
 * start at 0 and rise by one in declaration order, so the C# default of each enum is its first
 * member. No type here holds state or calls another, but several share member lists and numbering,
 * which matters when converting between them.
 */
namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Runtime;
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// Defines values for BulkAddQueueItemsParametersEnum.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum BulkAddQueueItemsParametersEnum
    {
        /// <summary>
        /// Because AllOrNothing is 0, a non-nullable model property of this type that is never
        /// assigned holds AllOrNothing. It is written as "AllOrNothing" unless the serializer is
        /// set to skip default values, so only a nullable property can leave the choice to the
        /// other side.
        /// </summary>
        [EnumMember(Value = "AllOrNothing")]
        AllOrNothing = 0,
        /// <summary>
        /// The converter maps by the EnumMember Value in both directions, so the text
        /// "StopOnFirstFailure" reads into this member (value 1) and this member writes back as
        /// that text.
        /// </summary>
        [EnumMember(Value = "StopOnFirstFailure")]
        StopOnFirstFailure = 1,
        /// <summary>
        /// The attribute Value, not the member name, fixes the JSON text. Renaming a member while
        /// keeping its attribute leaves the wire format unchanged, and editing the Value changes
        /// what is sent and which incoming text maps here.
        /// </summary>
        [EnumMember(Value = "ProcessAllIndependently")]
        ProcessAllIndependently = 2,
    }

    /// <summary>
    /// Defines values for DefaultStoreActionParametersEnum.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum DefaultStoreActionParametersEnum
    {
        /// <summary>
        /// An unset property of this type holds AssetCredential (0), so a caller that wants
        /// RobotCredential must assign it explicitly.
        /// </summary>
        [EnumMember(Value = "AssetCredential")]
        AssetCredential = 0,
        [EnumMember(Value = "RobotCredential")]
        RobotCredential = 1,
    }

    /// <summary>
    /// Defines values for ExtendedFolderDtoPermissionModel.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum ExtendedFolderDtoPermissionModel
    {
        /// <summary>
        /// Every member has an explicit number, so reordering these lines changes neither the
        /// numbers nor the JSON texts. Only editing a number or a Value does.
        /// </summary>
        [EnumMember(Value = "InheritFromTenant")]
        InheritFromTenant = 0,
        [EnumMember(Value = "FineGrained")]
        FineGrained = 1,
    }

    /// <summary>
    /// Defines values for ExtendedFolderDtoProvisionType.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum ExtendedFolderDtoProvisionType
    {
        /// <summary>
        /// This enum and RobotWithLicenseDtoProvisionType have the same members, numbers and texts.
        /// A cast between them therefore keeps the name: casting
        /// ExtendedFolderDtoProvisionType.Automatic to the other type gives Automatic, 1.
        /// </summary>
        [EnumMember(Value = "Manual")]
        Manual = 0,
        [EnumMember(Value = "Automatic")]
        Automatic = 1,
    }

    /// <summary>
    /// Defines values for FinishedJobsSortingPaginationFilterDirection.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum FinishedJobsSortingPaginationFilterDirection
    {
        /// <summary>
        /// The sorting-pagination direction enums use the texts "Asc" and "Desc", while
        /// OrderByClauseDirection and OrderByNodeDirection use "Ascending" and "Descending". The
        /// numbers 0 and 1 match across both groups, but the strings do not, so a value passed
        /// between the groups must be converted by number and not by its text.
        /// </summary>
        [EnumMember(Value = "Asc")]
        Asc = 0,
        [EnumMember(Value = "Desc")]
        Desc = 1,
    }

    /// <summary>
    /// Defines values for FinishedJobsSortingPaginationFilterOrderBy.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum FinishedJobsSortingPaginationFilterOrderBy
    {
        /// <summary>
        /// The six sort fields are numbered 0 to 5 in this order. EndTime comes first and is
        /// therefore the value of an unset property, written as "EndTime".
        /// </summary>
        [EnumMember(Value = "EndTime")]
        EndTime = 0,
        [EnumMember(Value = "Status")]
        Status = 1,
        [EnumMember(Value = "StartTime")]
        StartTime = 2,
        [EnumMember(Value = "Duration")]
        Duration = 3,
        /// <summary>
        /// RobotName is 4 here but 1 in RobotSortingPaginationFilterOrderBy, and MachineName is 5
        /// here but 1 in RuntimesSortingPaginationFilterOrderBy. Converting between these order-by
        /// enums must go by name, for example parsing the ToString() text, not by cast.
        /// </summary>
        [EnumMember(Value = "RobotName")]
        RobotName = 4,
        [EnumMember(Value = "MachineName")]
        MachineName = 5,
    }

    /// <summary>
    /// Defines values for FormTaskCreateRequestPriority.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum FormTaskCreateRequestPriority
    {
        /// <summary>
        /// The numbers rise with severity from Low 0 to Critical 3, so numeric comparisons follow
        /// this order. For example, priority &gt;= High is true for High (2) and Critical (3) and
        /// false for Low and Medium.
        /// </summary>
        [EnumMember(Value = "Low")]
        Low = 0,
        [EnumMember(Value = "Medium")]
        Medium = 1,
        [EnumMember(Value = "High")]
        High = 2,
        [EnumMember(Value = "Critical")]
        Critical = 3,
    }

    /// <summary>
    /// Defines values for IEdmEntityContainerElementContainerElementKind.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum IEdmEntityContainerElementContainerElementKind
    {
        /// <summary>
        /// None is 0 in each of the model-element kind enums that follow, so an unset property of
        /// any of them reports None and not a real kind.
        /// </summary>
        [EnumMember(Value = "None")]
        None = 0,
        [EnumMember(Value = "EntitySet")]
        EntitySet = 1,
        [EnumMember(Value = "ActionImport")]
        ActionImport = 2,
        [EnumMember(Value = "FunctionImport")]
        FunctionImport = 3,
        [EnumMember(Value = "Singleton")]
        Singleton = 4,
    }

    /// <summary>
    /// Defines values for IEdmEntityContainerSchemaElementKind.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum IEdmEntityContainerSchemaElementKind
    {
        /// <summary>
        /// This enum, IEdmSchemaElementSchemaElementKind and IEdmTermSchemaElementKind list the
        /// same six members with the same numbers and texts. A direct cast between any two of them
        /// keeps the name, for example Term stays Term with value 2.
        /// </summary>
        [EnumMember(Value = "None")]
        None = 0,
        [EnumMember(Value = "TypeDefinition")]
        TypeDefinition = 1,
        [EnumMember(Value = "Term")]
        Term = 2,
        [EnumMember(Value = "Action")]
        Action = 3,
        [EnumMember(Value = "EntityContainer")]
        EntityContainer = 4,
        [EnumMember(Value = "Function")]
        Function = 5,
    }

    /// <summary>
    /// Defines values for IEdmExpressionExpressionKind.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum IEdmExpressionExpressionKind
    {
        /// <summary>
        /// The 26 expression kinds run from 0 to 25 without gaps, so an integer v is a declared
        /// member exactly when 0 &lt;= v &lt;= 25. Enum.IsDefined gives the same answer for this
        /// type.
        /// </summary>
        [EnumMember(Value = "None")]
        None = 0,
        [EnumMember(Value = "BinaryConstant")]
        BinaryConstant = 1,
        [EnumMember(Value = "BooleanConstant")]
        BooleanConstant = 2,
        [EnumMember(Value = "DateTimeOffsetConstant")]
        DateTimeOffsetConstant = 3,
        [EnumMember(Value = "DecimalConstant")]
        DecimalConstant = 4,
        [EnumMember(Value = "FloatingConstant")]
        FloatingConstant = 5,
        [EnumMember(Value = "GuidConstant")]
        GuidConstant = 6,
        [EnumMember(Value = "IntegerConstant")]
        IntegerConstant = 7,
        [EnumMember(Value = "StringConstant")]
        StringConstant = 8,
        [EnumMember(Value = "DurationConstant")]
        DurationConstant = 9,
        /// <summary>
        /// Null is an ordinary member with value 10, written as the text "Null". It is distinct
        /// from a JSON null, which a non-nullable property of this enum type cannot store.
        /// </summary>
        [EnumMember(Value = "Null")]
        Null = 10,
        [EnumMember(Value = "Record")]
        Record = 11,
        /// <summary>
        /// Collection is 12 here but 4 in IEdmStructuredTypeTypeKind, with the same JSON text. A
        /// value moved between those two enums must be matched by name, or it changes meaning.
        /// </summary>
        [EnumMember(Value = "Collection")]
        Collection = 12,
        [EnumMember(Value = "Path")]
        Path = 13,
        [EnumMember(Value = "If")]
        If = 14,
        [EnumMember(Value = "Cast")]
        Cast = 15,
        [EnumMember(Value = "IsType")]
        IsType = 16,
        [EnumMember(Value = "FunctionApplication")]
        FunctionApplication = 17,
        [EnumMember(Value = "LabeledExpressionReference")]
        LabeledExpressionReference = 18,
        [EnumMember(Value = "Labeled")]
        Labeled = 19,
        [EnumMember(Value = "PropertyPath")]
        PropertyPath = 20,
        [EnumMember(Value = "NavigationPropertyPath")]
        NavigationPropertyPath = 21,
        [EnumMember(Value = "DateConstant")]
        DateConstant = 22,
        [EnumMember(Value = "TimeOfDayConstant")]
        TimeOfDayConstant = 23,
        /// <summary>
        /// Attribute names are looked up only as attribute types, so EnumMember in this attribute
        /// binds to EnumMemberAttribute. It does not clash with the enum member of the same name
        /// declared just below it.
        /// </summary>
        [EnumMember(Value = "EnumMember")]
        EnumMember = 24,
        [EnumMember(Value = "AnnotationPath")]
        AnnotationPath = 25,
    }

    /// <summary>
    /// Defines values for IEdmSchemaElementSchemaElementKind.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum IEdmSchemaElementSchemaElementKind
    {
        [EnumMember(Value = "None")]
        None = 0,
        [EnumMember(Value = "TypeDefinition")]
        TypeDefinition = 1,
        [EnumMember(Value = "Term")]
        Term = 2,
        [EnumMember(Value = "Action")]
        Action = 3,
        [EnumMember(Value = "EntityContainer")]
        EntityContainer = 4,
        [EnumMember(Value = "Function")]
        Function = 5,
    }

    /// <summary>
    /// Defines values for IEdmStructuredTypeTypeKind.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum IEdmStructuredTypeTypeKind
    {
        /// <summary>
        /// The type kinds run from None 0 to Path 9. Path is 13 in IEdmExpressionExpressionKind,
        /// and TypeDefinition is 7 here but 1 in the schema-element enums, so a cast between this
        /// enum and those changes the name even though the texts coincide.
        /// </summary>
        [EnumMember(Value = "None")]
        None = 0,
        [EnumMember(Value = "Primitive")]
        Primitive = 1,
        [EnumMember(Value = "Entity")]
        Entity = 2,
        [EnumMember(Value = "Complex")]
        Complex = 3,
        [EnumMember(Value = "Collection")]
        Collection = 4,
        [EnumMember(Value = "EntityReference")]
        EntityReference = 5,
        [EnumMember(Value = "Enum")]
        Enum = 6,
        [EnumMember(Value = "TypeDefinition")]
        TypeDefinition = 7,
        [EnumMember(Value = "Untyped")]
        Untyped = 8,
        [EnumMember(Value = "Path")]
        Path = 9,
    }

    /// <summary>
    /// Defines values for IEdmTermSchemaElementKind.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum IEdmTermSchemaElementKind
    {
        /// <summary>
        /// This list mirrors the two other schema-element kind enums. Adding a member to one of the
        /// three without the others breaks the one-to-one casts between them.
        /// </summary>
        [EnumMember(Value = "None")]
        None = 0,
        [EnumMember(Value = "TypeDefinition")]
        TypeDefinition = 1,
        [EnumMember(Value = "Term")]
        Term = 2,
        [EnumMember(Value = "Action")]
        Action = 3,
        [EnumMember(Value = "EntityContainer")]
        EntityContainer = 4,
        [EnumMember(Value = "Function")]
        Function = 5,
    }

    /// <summary>
    /// Defines values for OrderByClauseDirection.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum OrderByClauseDirection
    {
        /// <summary>
        /// OrderByClauseDirection and OrderByNodeDirection match each other exactly in names,
        /// numbers and texts, so a cast from one to the other keeps Ascending as Ascending and
        /// Descending as Descending.
        /// </summary>
        [EnumMember(Value = "Ascending")]
        Ascending = 0,
        [EnumMember(Value = "Descending")]
        Descending = 1,
    }

    /// <summary>
    /// Defines values for OrderByNodeDirection.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum OrderByNodeDirection
    {
        [EnumMember(Value = "Ascending")]
        Ascending = 0,
        [EnumMember(Value = "Descending")]
        Descending = 1,
    }

    /// <summary>
    /// Defines values for ProcessCountsSortingPaginationFilterDirection.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum ProcessCountsSortingPaginationFilterDirection
    {
        /// <summary>
        /// Every SortingPaginationFilterDirection enum here has Asc = 0 and Desc = 1. An unset
        /// direction of any of them therefore serializes as "Asc".
        /// </summary>
        [EnumMember(Value = "Asc")]
        Asc = 0,
        [EnumMember(Value = "Desc")]
        Desc = 1,
    }

    /// <summary>
    /// Defines values for ProcessCountsSortingPaginationFilterOrderBy.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum ProcessCountsSortingPaginationFilterOrderBy
    {
        /// <summary>
        /// ProcessId is 0 and EnvironmentName is 2 both here and in
        /// ReleasesSortingPaginationFilterOrderBy, but position 1 differs. A cast from this enum to
        /// that one turns PackageName into ProcessName, so convert by name.
        /// </summary>
        [EnumMember(Value = "ProcessId")]
        ProcessId = 0,
        [EnumMember(Value = "PackageName")]
        PackageName = 1,
        [EnumMember(Value = "EnvironmentName")]
        EnvironmentName = 2,
        [EnumMember(Value = "CountExecuting")]
        CountExecuting = 3,
    }

    /// <summary>
    /// Defines values for QueueSlaMonitoringSortingPaginationFilterDirection.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum QueueSlaMonitoringSortingPaginationFilterDirection
    {
        [EnumMember(Value = "Asc")]
        Asc = 0,
        [EnumMember(Value = "Desc")]
        Desc = 1,
    }

    /// <summary>
    /// Defines values for QueueSlaMonitoringSortingPaginationFilterOrderBy.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum QueueSlaMonitoringSortingPaginationFilterOrderBy
    {
        /// <summary>
        /// This enum and QueuesSortingPaginationFilterOrderBy both have QueueId = 0 and QueueName =
        /// 1 with identical texts. A cast between them keeps the name.
        /// </summary>
        [EnumMember(Value = "QueueId")]
        QueueId = 0,
        [EnumMember(Value = "QueueName")]
        QueueName = 1,
    }

    /// <summary>
    /// Defines values for QueuesSortingPaginationFilterDirection.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum QueuesSortingPaginationFilterDirection
    {
        [EnumMember(Value = "Asc")]
        Asc = 0,
        [EnumMember(Value = "Desc")]
        Desc = 1,
    }

    /// <summary>
    /// Defines values for QueuesSortingPaginationFilterOrderBy.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum QueuesSortingPaginationFilterOrderBy
    {
        [EnumMember(Value = "QueueId")]
        QueueId = 0,
        [EnumMember(Value = "QueueName")]
        QueueName = 1,
    }

    /// <summary>
    /// Defines values for ReleasesSortingPaginationFilterDirection.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum ReleasesSortingPaginationFilterDirection
    {
        [EnumMember(Value = "Asc")]
        Asc = 0,
        [EnumMember(Value = "Desc")]
        Desc = 1,
    }

    /// <summary>
    /// Defines values for ReleasesSortingPaginationFilterOrderBy.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum ReleasesSortingPaginationFilterOrderBy
    {
        [EnumMember(Value = "ProcessId")]
        ProcessId = 0,
        [EnumMember(Value = "ProcessName")]
        ProcessName = 1,
        [EnumMember(Value = "EnvironmentName")]
        EnvironmentName = 2,
    }

    /// <summary>
    /// Defines values for RobotProvisionDtoRobotType.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum RobotProvisionDtoRobotType
    {
        /// <summary>
        /// This enum and RobotWithLicenseDtoType share six members numbered 0 to 5 with identical
        /// texts. Casting RobotProvisionDtoRobotType.StudioX to RobotWithLicenseDtoType gives
        /// StudioX, 5. Adding a member to only one of them breaks that correspondence.
        /// </summary>
        [EnumMember(Value = "NonProduction")]
        NonProduction = 0,
        [EnumMember(Value = "Attended")]
        Attended = 1,
        [EnumMember(Value = "Unattended")]
        Unattended = 2,
        [EnumMember(Value = "Studio")]
        Studio = 3,
        [EnumMember(Value = "Development")]
        Development = 4,
        [EnumMember(Value = "StudioX")]
        StudioX = 5,
    }

    /// <summary>
    /// Defines values for RobotSortingPaginationFilterDirection.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum RobotSortingPaginationFilterDirection
    {
        [EnumMember(Value = "Asc")]
        Asc = 0,
        [EnumMember(Value = "Desc")]
        Desc = 1,
    }

    /// <summary>
    /// Defines values for RobotSortingPaginationFilterOrderBy.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum RobotSortingPaginationFilterOrderBy
    {
        /// <summary>
        /// RobotType and RobotHostingType here are sort-field members with values 2 and 3, written
        /// as "RobotType" and "RobotHostingType". They are not values of the robot-type or
        /// hosting-type enums, and casting them into those enums yields unrelated members.
        /// </summary>
        [EnumMember(Value = "RobotId")]
        RobotId = 0,
        [EnumMember(Value = "RobotName")]
        RobotName = 1,
        [EnumMember(Value = "RobotType")]
        RobotType = 2,
        [EnumMember(Value = "RobotHostingType")]
        RobotHostingType = 3,
    }

    /// <summary>
    /// Defines values for RobotWithLicenseDtoHostingType.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum RobotWithLicenseDtoHostingType
    {
        /// <summary>
        /// Standard is 0, so an unset hosting type is written as "Standard". Floating is 1.
        /// </summary>
        [EnumMember(Value = "Standard")]
        Standard = 0,
        [EnumMember(Value = "Floating")]
        Floating = 1,
    }

    /// <summary>
    /// Defines values for RobotWithLicenseDtoProvisionType.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum RobotWithLicenseDtoProvisionType
    {
        [EnumMember(Value = "Manual")]
        Manual = 0,
        [EnumMember(Value = "Automatic")]
        Automatic = 1,
    }

    /// <summary>
    /// Defines values for RobotWithLicenseDtoType.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum RobotWithLicenseDtoType
    {
        [EnumMember(Value = "NonProduction")]
        NonProduction = 0,
        [EnumMember(Value = "Attended")]
        Attended = 1,
        [EnumMember(Value = "Unattended")]
        Unattended = 2,
        [EnumMember(Value = "Studio")]
        Studio = 3,
        [EnumMember(Value = "Development")]
        Development = 4,
        [EnumMember(Value = "StudioX")]
        StudioX = 5,
    }

    /// <summary>
    /// Defines values for RuntimesSortingPaginationFilterDirection.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum RuntimesSortingPaginationFilterDirection
    {
        [EnumMember(Value = "Asc")]
        Asc = 0,
        [EnumMember(Value = "Desc")]
        Desc = 1,
    }

    /// <summary>
    /// Defines values for RuntimesSortingPaginationFilterOrderBy.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum RuntimesSortingPaginationFilterOrderBy
    {
        /// <summary>
        /// MachineId is 0 and is the default of this enum, followed by MachineName 1, TotalRuntimes
        /// 2 and ExecutingRuntimes 3. A member appended after ExecutingRuntimes should take 4 and
        /// carry its own EnumMember Value, so that its JSON text stays fixed.
        /// </summary>
        [EnumMember(Value = "MachineId")]
        MachineId = 0,
        [EnumMember(Value = "MachineName")]
        MachineName = 1,
        [EnumMember(Value = "TotalRuntimes")]
        TotalRuntimes = 2,
        [EnumMember(Value = "ExecutingRuntimes")]
        ExecutingRuntimes = 3,
    }
}

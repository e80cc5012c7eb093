namespace UiPath.Persistence.Activities.Utilities
{
    /// <summary>
    /// Maps a task argument to the workflow variable that receives it. Every member is a string,
    /// so a copy made from the four values is a deep copy.
    /// </summary>
    public class ArgumentVariableMapping
    {
        public ArgumentVariableMapping(string argumentName, string type, string variableName, string argumentDirection)
        {
            ArgumentName = argumentName;
            Type = type;
            VariableName = variableName;
            ArgumentDirection = argumentDirection;
        }

        public string ArgumentName { get; }
        public string Type { get; }
        public string VariableName { get; }
        public string ArgumentDirection { get; }
    }
}

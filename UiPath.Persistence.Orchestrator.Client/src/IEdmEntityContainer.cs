namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using System.Collections;
    using System.Collections.Generic;
    using System;

    public partial class IEdmEntityContainer
    {
        /// <summary>
        /// Initializes a new instance of the IEdmEntityContainer class.
        /// </summary>
        public IEdmEntityContainer()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the IEdmEntityContainer class.
        /// </summary>
        /// <param name="elements">The child elements inside this
        /// container.</param>
        /// <param name="schemaElementKind">Gets the schema element
        /// kind.</param>
        /// <param name="namespaceProperty">The namespace that the schema
        /// element is defined in.</param>
        /// <param name="name">The name of the schema element.</param>
        public IEdmEntityContainer(System.Collections.Generic.IList<IEdmEntityContainerElement>
            elements = default(System.Collections.Generic.IList<IEdmEntityContainerElement>), System.Nullable<IEdmEntityContainerSchemaElementKind>
            schemaElementKind =
            default(System.Nullable<IEdmEntityContainerSchemaElementKind>),
            string namespaceProperty = default(string), string name = default(string))
        {
            Elements = elements;
            SchemaElementKind = schemaElementKind;
            NamespaceProperty = namespaceProperty;
            Name = name;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like
        /// setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets the child elements inside this container.
        /// </summary>
        [JsonProperty(PropertyName = "Elements")]
        public System.Collections.Generic.IList<IEdmEntityContainerElement> Elements { get; private set; }

        /// <summary>
        /// Gets the schema element kind. Possible values include:
        /// 'EntityContainer', 'Function', 'ValueTerm', 'Action',
        /// 'DirectValueAnnotationsManager', 'PrimitiveType', 'EntityType',
        /// 'ComplexType', 'NavigationProperty', 'EntitySet',
        /// 'FunctionImport', 'SingletonNavigationProperty', 'Singleton',
        /// 'OperationParameter', 'TypeDefinition', 'Schema', 'Term',
        /// 'EnumMember', 'Enum', 'Annotation', 'None'
        /// </summary>
        [JsonProperty(PropertyName = "SchemaElementKind")]
        public System.Nullable<IEdmEntityContainerSchemaElementKind> SchemaElementKind { get; private set; }

        /// <summary>
        /// Gets the namespace that the schema element is defined in.
        /// </summary>
        [JsonProperty(PropertyName = "Namespace")]
        public string NamespaceProperty { get; private set; }

        /// <summary>
        /// Gets the name of the schema element.
        /// </summary>
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; private set; }
    }
}

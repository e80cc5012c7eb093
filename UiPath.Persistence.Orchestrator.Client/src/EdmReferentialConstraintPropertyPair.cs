namespace UiPath.Persistence.Orchestrator.Client.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;

    public partial class EdmReferentialConstraintPropertyPair
    {
        /// <summary>
        /// Initializes a new instance of the
        /// EdmReferentialConstraintPropertyPair class.
        /// </summary>
        public EdmReferentialConstraintPropertyPair()
        {
            CustomInit();
        }

        /// <summary>
        /// Initializes a new instance of the
        /// EdmReferentialConstraintPropertyPair class.
        /// </summary>
        /// <param name="dependentProperty">The dependent property of the
        /// constraint.</param>
        /// <param name="principalProperty">The principal property of the
        /// constraint.</param>
        public EdmReferentialConstraintPropertyPair(IEdmStructuralProperty
            dependentProperty = default(IEdmStructuralProperty), IEdmStructuralProperty
            principalProperty = default(IEdmStructuralProperty))
        {
            DependentProperty = dependentProperty;
            PrincipalProperty = principalProperty;
            CustomInit();
        }

        /// <summary>
        /// An initialization method that performs custom operations like
        /// setting defaults
        /// </summary>
        partial void CustomInit();

        /// <summary>
        /// Gets the dependent property of the constraint.
        /// </summary>
        [JsonProperty(PropertyName = "DependentProperty")]
        public IEdmStructuralProperty DependentProperty { get; private set; }

        /// <summary>
        /// Gets the principal property of the constraint.
        /// </summary>
        [JsonProperty(PropertyName = "PrincipalProperty")]
        public IEdmStructuralProperty PrincipalProperty { get; private set; }
    }
}

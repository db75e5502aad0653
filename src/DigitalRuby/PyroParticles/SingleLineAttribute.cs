using System;

using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    /// <summary>
    /// Single line tooltip attribute
    /// </summary>
    public class SingleLineAttribute : PropertyAttribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tooltip">Tooltip</param>
        public SingleLineAttribute(string tooltip)
        {
            // The private setter keeps the tooltip fixed once the attribute is constructed.
            Tooltip = tooltip;
        }

        /// <summary>
        /// Tooltip property
        /// </summary>
        public string Tooltip { get; private set; }
    }
}

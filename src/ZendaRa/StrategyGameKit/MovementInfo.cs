/*
 * Label pair whose name and description are fixed by the constructor, and only subclasses can
 * change them afterwards.
 */
using UnityEngine;
namespace ZendaRa.StrategyGameKit
{
    public class MovementInfo
    {
        public MovementInfo(string name, string description)
        {
            Name = name;
            Description = description;
        }
        public string Name
        {
            get;
            protected set;
        }

        public string Description
        {
            get;
            protected set;
        }
    }
}

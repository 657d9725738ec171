/*
 * Gathers a panel's controls in Objects, audit controls in AuthObjects and dependency rows in
 * Depends. Window renders Objects sorted by Index, then AuthObjects in the order added, and fills
 * only Objects from the post.
 */
using System.Collections.Generic;

namespace Ixlelin.Framework.UI
{
    /// The panel's form: its controls, the security and audit captions (AuthObject), and field dependencies.
    public class XForm
    {
        public string UID_CODE { get; set; } = "";
        public string DbName { get; set; } = "";
        public List<AComponent> Objects { get; } = new List<AComponent>();
        public List<AComponent> AuthObjects { get; } = new List<AComponent>();
        public List<VContexts> Depends { get; } = new List<VContexts>();

        public void AddObject(AComponent objComponent)
        {
            Objects.Add(objComponent);
        }

        public void AuthObject(AComponent objComponent)
        {
            AuthObjects.Add(objComponent);
        }

        public void AddXDepend(List<VContexts> objDepends)
        {
            // Appends, so repeated calls keep every row given, duplicates included.
            Depends.AddRange(objDepends);
        }
    }
}

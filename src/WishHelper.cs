/*
 * Reads every "wish" element from the project's shared configuration XML into a WishCollection,
 * then calls CheckRun on each wish once all are loaded. The constructor does the whole load, and
 * Wishes hands back the same collection. A null configuration leaves it empty.
 */
namespace UniversalInstaller
{
    using System;
    using System.Xml;

    class WishHelper
    {
        readonly XmlDocument document;
        readonly WishCollection wishes;
        internal WishHelper()
        {
            this.wishes = new WishCollection();
            this.document = Project.Instance.Config;
            LoadWishes();
        }

        void LoadWishes()
        {
            if (this.document == null)
            {
                return;
            }
            XmlNodeList nodes = this.document.GetElementsByTagName("wish");
            foreach (XmlNode node in nodes)
            {
                // The name and type attributes are required: if either is missing, reading its
                // Value throws. The type is matched to a WishType name ignoring case, and an
                // unknown value makes Enum.Parse throw.
                var wish = new Wish
                {
                    Name = node.Attributes["name"].Value,
                    ChildNodes = node.ChildNodes,
                    Type = (WishType)Enum.Parse(typeof(WishType), node.Attributes["type"].Value, true)
                };
                // These attributes are optional, so any that are absent leave their property
                // unset.
                foreach (XmlAttribute nodeAttribute in node.Attributes)
                {
                    if (nodeAttribute.Name == "labelResource")
                    {
                        wish.LabelResource = nodeAttribute.Value;
                    }
                    if (nodeAttribute.Name == "label")
                    {
                        wish.Label = nodeAttribute.Value;
                    }
                    if (nodeAttribute.Name == "descriptionResource")
                    {
                        wish.DescriptionResource = nodeAttribute.Value;
                    }
                    if (nodeAttribute.Name == "description")
                    {
                        wish.Description = nodeAttribute.Value;
                    }
                    if (nodeAttribute.Name == "image")
                    {
                        wish.Image = nodeAttribute.Value;
                    }
                }
                this.wishes.Add(wish);
            }
            // This runs only after the loop above, so every wish is in the collection before any
            // CheckRun call.
            for (int i = 0; i < this.wishes.Count; i++)
            {
                this.wishes[i].CheckRun();
            }
        }

        internal WishCollection Wishes
        {
            get { return this.wishes; }
        }
    }
}

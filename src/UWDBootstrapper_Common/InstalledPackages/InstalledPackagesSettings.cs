/*
 * Keeps the record of installed INF and MSI packages in two dictionaries keyed by package id, and
 * reads and writes them through a single XML document wrapper. Load clears the wrapper and both
 * maps, loads the file with a character cap and DTDs prohibited, then parses INF packages and
 * after them MSI packages. Save clears the wrapper and rebuilds the whole tree from the maps: an
 * InstalledPackages root, a Packages element inside it, and then an InfPackages section and an
 * Msis section, each added only when its map has entries. Load and Save work on the same wrapper,
 * so overlapping calls would overwrite each other's tree.
 */
using CommonUtils.OsFiles.XmlDocumentWrapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace UWDBootstrapper_Common.InstalledPackages
{
    public class InstalledPackagesSettings : IInstalledPackagesSettings
    {
        /// <summary>
        /// Load and Save both use this wrapper, and each starts with RemoveAll so no earlier tree
        /// carries over into the next operation.
        /// </summary>
        IXmlDocumentWrapper m_xmlDocumentWrapper;

        #region Properties

        /// <summary>
        /// Both maps start empty, so a Save before any Load writes a Packages element with no
        /// children.
        /// </summary>
        public InstalledPackagesSettings(IXmlDocumentWrapper xmlDocumentWrapper)
        {
            this.m_xmlDocumentWrapper = xmlDocumentWrapper;
            this.InstalledINFPackages = new Dictionary<string, IInstalledPackage>();
            this.InstalledMSIPackages = new Dictionary<string, IInstalledPackage>();
        }

        /// <summary>
        /// Both maps have public setters, but Load and Save call Clear and Count on them, so
        /// neither map may be null when those run.
        /// </summary>
        public Dictionary<string, IInstalledPackage> InstalledINFPackages { get; set; }

        public Dictionary<string, IInstalledPackage> InstalledMSIPackages { get; set; }

        #endregion


        #region Methods

        /// <summary>
        /// Clearing the maps first means the result reflects only this file: entries added in
        /// memory earlier are dropped. If the file load throws, both maps stay empty.
        /// </summary>
        public void Load(string installedInfsXmlPath)
        {
            this.m_xmlDocumentWrapper.RemoveAll();
            this.InstalledINFPackages.Clear();
            this.InstalledMSIPackages.Clear();
            // The cap is XML_MAX_CHARACTERS (1048576), and DtdProcessing.Prohibit makes the load
            // throw on any DOCTYPE declaration.
            this.m_xmlDocumentWrapper.Load(installedInfsXmlPath, UWDBootstrapperDefs.XML_MAX_CHARACTERS, DtdProcessing.Prohibit);

            // Both parsers need InstalledPackages and Packages elements and throw
            // ArgumentNullException without them. INF parsing runs first, so a missing root throws
            // there and MSI parsing never starts, leaving the INF map empty too.
            this.ParseInstalledInfs();
            this.ParseInstalledMSIs();
        }

        /// <summary>
        /// The dictionary keys become the Id attributes, so the map keys decide what is written,
        /// not each object's PackageId. Nothing reaches the file until the final Save call, so an
        /// exception while building the tree leaves the file on disk unchanged.
        /// </summary>
        public void Save(string installedInfsXmlPath)
        {
            this.m_xmlDocumentWrapper.RemoveAll();

            // Fill Xml elements
            XmlDeclaration xmlDecl = this.m_xmlDocumentWrapper.CreateXmlDeclaration("1.0", "UTF-8", null);
            XmlElement documentRoot = this.m_xmlDocumentWrapper.GetDocumentElement();

            this.m_xmlDocumentWrapper.InsertBefore(xmlDecl, documentRoot);
            XmlElement installedPackages = this.m_xmlDocumentWrapper.CreateElement("InstalledPackages");
            XmlElement packages = this.m_xmlDocumentWrapper.CreateElement("Packages");

            // Fill Inf elements
            if (this.InstalledINFPackages.Count() > 0)
            {
                XmlElement infPackages = this.m_xmlDocumentWrapper.CreateElement("InfPackages");

                foreach (KeyValuePair<string, IInstalledPackage> infPackage in this.InstalledINFPackages)
                {
                    XmlElement infPackageElem = this.m_xmlDocumentWrapper.CreateElement("InfPackage");

                    infPackageElem.SetAttribute("Id", infPackage.Key);
                    // Every value in the INF map must be an InstalledInfPackage. Any other
                    // IInstalledPackage, or null, throws ArgumentNullException partway through
                    // building the tree.
                    if (!(infPackage.Value is InstalledInfPackage infPackageObj))
                    {
                        throw new ArgumentNullException(nameof(infPackageObj));
                    }

                    // A null InstalledInfs list writes an InfPackage that has only its Id
                    // attribute, the same as an empty list does.
                    if (infPackageObj.InstalledInfs != null)
                    {
                        foreach (InstalledInf installedInf in infPackageObj.InstalledInfs)
                        {
                            XmlElement infElem = this.m_xmlDocumentWrapper.CreateElement("Inf");
                            XmlElement nameElem = this.m_xmlDocumentWrapper.CreateElement("Name");
                            XmlElement publishedNameElem = this.m_xmlDocumentWrapper.CreateElement("PublishedName");

                            nameElem.InnerText = installedInf.Name;
                            publishedNameElem.InnerText = installedInf.PublishedName;
                            infElem.AppendChild(nameElem);
                            infElem.AppendChild(publishedNameElem);
                            infPackageElem.AppendChild(infElem);
                        }
                    }
                    infPackages.AppendChild(infPackageElem);
                }
                packages.AppendChild(infPackages);
            }

            // Fill Msi elements
            if (this.InstalledMSIPackages.Count() > 0)
            {
                XmlElement msis = this.m_xmlDocumentWrapper.CreateElement("Msis");

                foreach (KeyValuePair<string, IInstalledPackage> msiPackage in this.InstalledMSIPackages)
                {
                    XmlElement msi = this.m_xmlDocumentWrapper.CreateElement("Msi");

                    // Only the key is written for an MSI; no other data from the package object is
                    // saved.
                    msi.SetAttribute("Id", msiPackage.Key);
                    msis.AppendChild(msi);
                }
                packages.AppendChild(msis);
            }

            installedPackages.AppendChild(packages);
            // The tree is built without being attached and is added to the document in this single
            // step.
            this.m_xmlDocumentWrapper.AppendChild(installedPackages);

            this.m_xmlDocumentWrapper.Save(installedInfsXmlPath);
        }

        /// <summary>
        /// Finds the first InstalledPackages element anywhere in the document, then its first
        /// Packages descendant. It builds one InstalledInfPackage for each InfPackage found, each
        /// with the Inf entries inside it.
        /// </summary>
        void ParseInstalledInfs()
        {
            XmlNode installedPackagesNode = this.m_xmlDocumentWrapper.SelectSingleNode("//InstalledPackages");
            if (installedPackagesNode == null)
            {
                throw new ArgumentNullException(nameof(installedPackagesNode));
            }

            XmlNode packagesNode = installedPackagesNode.SelectSingleNode(".//Packages");
            if (packagesNode == null)
            {
                throw new ArgumentNullException(nameof(packagesNode));
            }

            // The .// search matches InfPackage at any depth under Packages, not only inside
            // InfPackages. A list with no matches simply skips the loop.
            XmlNodeList infPackages = packagesNode.SelectNodes(".//InfPackage");
            if (infPackages != null)
            {
                foreach (XmlNode infPackage in infPackages)
                {
                    // If the Id attribute is missing, the null-conditional leaves PackageId null.
                    InstalledInfPackage installedInfPackage = new InstalledInfPackage()
                    {
                        InstalledInfs = new List<InstalledInf>(),
                        PackageId = infPackage.Attributes["Id"]?.InnerText
                    };


                    // Inf elements at any depth inside this InfPackage are collected. An Inf
                    // without a Name or PublishedName child leaves that property unset.
                    XmlNodeList infs = infPackage.SelectNodes(".//Inf");
                    if (infs != null)
                    {
                        foreach (XmlNode inf in infs)
                        {
                            InstalledInf installedInf = new InstalledInf();

                            XmlNode nameNode = inf.SelectSingleNode(".//Name");
                            if (nameNode != null)
                            {
                                installedInf.Name = nameNode.InnerText;
                            }

                            XmlNode publishedNameNode = inf.SelectSingleNode(".//PublishedName");
                            if (publishedNameNode != null)
                            {
                                installedInf.PublishedName = publishedNameNode.InnerText;
                            }

                            installedInfPackage.InstalledInfs.Add(installedInf);
                        }
                    }
                    // The indexer lets a later InfPackage with the same Id replace an earlier one,
                    // so two entries with Id A end as a single entry. A null PackageId makes the
                    // indexer throw ArgumentNullException.
                    this.InstalledINFPackages[installedInfPackage.PackageId] = installedInfPackage;
                }
            }
        }

        /// <summary>
        /// Repeats the same root lookups, then turns each Msi element found at any depth under
        /// Packages into an InstalledPackage that holds only its Id.
        /// </summary>
        void ParseInstalledMSIs()
        {
            XmlNode installedPackagesNode = this.m_xmlDocumentWrapper.SelectSingleNode("//InstalledPackages");
            if (installedPackagesNode == null)
            {
                throw new ArgumentNullException(nameof(installedPackagesNode));
            }

            XmlNode packagesNode = installedPackagesNode.SelectSingleNode(".//Packages");
            if (packagesNode == null)
            {
                throw new ArgumentNullException(nameof(packagesNode));
            }

            XmlNodeList msiPackages = packagesNode.SelectNodes(".//Msi");
            if (msiPackages != null)
            {
                foreach (XmlNode msiPackage in msiPackages)
                {
                    InstalledPackage installedMsiPackage = new InstalledPackage()
                    {
                         PackageId = msiPackage.Attributes["Id"]?.InnerText
                };

                    // Add, unlike the indexer used for INFs, throws ArgumentException on a
                    // duplicate Id and ArgumentNullException when Id is missing. For example, two
                    // Msi elements with Id A throw on the second one, after the INF map has
                    // already been filled. Since Load clears the maps first, a duplicate can only
                    // come from the file itself.
                    this.InstalledMSIPackages.Add(installedMsiPackage.PackageId, installedMsiPackage);
                }
            }
        }
        #endregion
    }
}

/*
 * Holds the state of one build: the source, output path, transformed XML, document index, log and
 * a dictionary of build variables, mostly exposed as plain get/set properties. WorkingName is
 * created on first read and then cached. SaveBuildVariables copies every build variable into a
 * settings object. Dispose releases the heavy state in a fixed order: the transformed XML, then
 * the index, then the source.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Fenrorix;

namespace App
{
    partial class AppController: IDisposable
    {
        private EdibSource source;
        private string outputPdfFile;
        /// <summary>
        /// Null means no name yet; WorkingName fills this in on first read, and every later read
        /// returns the same string.
        /// </summary>
        private string workingName = null;
        private System.Xml.XmlDocument transformedXml;
        private SSDocumentIndex documentIndex;
        private SSBuildPdfLog buildPdfLog;

        /// <summary>
        /// Never reassigned, so BuildVariables always returns this same live dictionary, and
        /// callers add entries to it directly before SaveBuildVariables.
        /// </summary>
        private Dictionary<string, string> buildVariables = new Dictionary<string, string>();

        public AppController ()
        {
        }

        //---------------------------------------------------------------------
        public EdibSource Source
        {
            get { return source; }
            set { source = value; }
        }

        //---------------------------------------------------------------------
        public string OutputPdfFile
        {
            get { return outputPdfFile; }
            set { outputPdfFile = value; }
        }

        //---------------------------------------------------------------------
        public string WorkingName
        {
            get
            {
                if (workingName == null)
                    workingName = CreateGuidDigitsString.Invoke();
                return workingName;
            }
        }

        //---------------------------------------------------------------------
        public XmlDocument TransformedXml
        {
            get { return transformedXml; }
            set { transformedXml = value; }
        }

        //---------------------------------------------------------------------
        public SSDocumentIndex DocumentIndex
        {
            get { return documentIndex; }
            set { documentIndex = value; }
        }

        //---------------------------------------------------------------------
        public SSBuildPdfLog BuildPdfLog
        {
            get { return buildPdfLog; }
            set { buildPdfLog = value; }
        }

        //---------------------------------------------------------------------
        public void Dispose ()
        {
            // Clean up as much memory as possible
            ClearTransformedXml ();
            // ResetIndex does nothing when the index is already null, so this step also copes with
            // a controller whose index was never set or was already reset.
            ResetIndex ();
            DisposeEdibSourceIfNotNull.Invoke(AppControllerSource.Invoke(this));
        }

        //---------------------------------------------------------------------
        public Dictionary<string,string> BuildVariables
        {
            get
            {
                return buildVariables;
            }
        }

        //---------------------------------------------------------------------
        public void SaveBuildVariables()
        {
            // Add all of the build variables to the settings file
            RegistrySettings s = RegistrySettingsCreateWithFenrorixKey.Invoke();
            try
            {
                // Each value is looked up by its key during the walk, so the dictionary must not
                // change inside the loop, or MoveNext throws. An empty dictionary skips the loop,
                // but the settings object is still created and disposed.
                Dictionary<string, string>.KeyCollection.Enumerator keys = DictionaryKeyCollectionGetEnumerator.Call(DictionaryOfStringStringKeys.Call(buildVariables));
                try
                {
                    while (DictionaryKeyCollectionEnumeratorMoveNext.Invoke(ref keys))
                    {
                        string v = DictionaryKeyCollectionEnumeratorCurrent.Invoke(ref keys);
                        RegistrySettingsSetStringValue.Call(s, v, DictionaryOfStringStringItem.Call(buildVariables, v));
                    }
                }
                finally
                {
                    // The struct enumerator is disposed by hand in a finally block, just as a
                    // foreach loop would do.
                    keys.Dispose();
                }
            }
            finally
            {
                // The settings object is released even when writing a value throws.
                if (s != null) IDisposableDispose.Call(s);
            }
        }

        //---------------------------------------------------------------------
        public void ResetIndex()
        {
            // This needs to be cleared so that another document containing the same id images know
            // to put a copy of the image in this document
            if (AppControllerDocumentIndex.Invoke(this) != null)
            {
                // The sections are cleared before the reference is dropped, so any other holder of
                // this same index object also sees it empty.
                ClearSSDocumentIndexSections.Call(AppControllerDocumentIndex.Invoke(this));
                // Once the index is null, later calls and Dispose skip the clearing.
                SetAppControllerDocumentIndex.Invoke(this, null);
            }
        }
    }
}

using System;
using System.IO;
using BelviTia;

/// <summary>
/// Card that lives in its own uniquely named sub folder.
/// </summary>
internal class TempCard : DataCard
{
    protected string FolderName;

    /// <summary>
    /// Constructor required when creating an instance of this card.
    /// </summary>
    /// <param name="_strFileName"></param>
    public TempCard(string _strFileName) : base()
    {
        // Make a unique folder name.
        FolderName = string.Format(StringResources.LookupString(11528), V2_SUID.GenerateSUID());
        OpenCard(_strFileName);
        ReadOnly = false;
    }

    /// <summary>
    /// Called to get the name of the card's folder stored in the variable "FolderName".
    /// </summary>
    /// <returns></returns>
    public new string Save()
    {
        return FolderName;
    }

    /// <summary>
    /// Creates the card folder below _strFileName together with its setup files.
    /// </summary>
    /// <returns></returns>
    public override bool OpenCard(string _strFileName, bool _bAppend = false)
    {
        DirectoryInfo diTemp = new DirectoryInfo(_strFileName);
        if (!diTemp.Exists)
            return false;

        // CreateSubdirectory succeeds if the folder already exists, so a repeated name reuses it.
        DirectoryInfo diCard = diTemp.CreateSubdirectory(FolderName);
        CardPath = diCard.FullName;
        if (!diCard.Exists)
            return false;

        string strMetaFile = Path.Combine(CardPath, StringResources.LookupString(11520));
        MetaFile = new Voyager2HandshakeFile(strMetaFile, V2_SUID.GenerateSUID());

        // All setup files live in this one sub folder; returning false here leaves MetaFile set
        // and the others unset.
        if (!diCard.CreateSubdirectory(StringResources.LookupString(11550)).Exists)
            return false;

        string strSettings = Path.Combine(CardPath, StringResources.LookupString(11550), StringResources.LookupString(11543));
        Settings = new GrowerSetupFile(strSettings);
        string strGeometry = Path.Combine(CardPath, StringResources.LookupString(11550), StringResources.LookupString(11555));
        Geometry = new OperatorSetupFile(strGeometry);
        string strLayout = Path.Combine(CardPath, StringResources.LookupString(11550), StringResources.LookupString(11581));
        Layout = new ProductSetupFile(strLayout);
        string strTracking = Path.Combine(CardPath, StringResources.LookupString(11550), StringResources.LookupString(11720));
        Tracking = new TagSetupFile(strTracking);
        string strStatistics = Path.Combine(CardPath, StringResources.LookupString(11550), StringResources.LookupString(11719));
        Statistics = new MarkerSetupFile(strStatistics);
        string strBoundary = Path.Combine(CardPath, StringResources.LookupString(11550), StringResources.LookupString(11731));
        Boundary = new ContainerSetupFile(strBoundary);
        string strRoute = Path.Combine(CardPath, StringResources.LookupString(11550), StringResources.LookupString(11756));
        Route = new TransportSetup(strRoute);

        return true;
    }
}

/// <summary>
/// Card that is kept in a local folder.
/// </summary>
internal class LocalCard : DataCard
{
    /// <summary>
    /// Constructor required when creating an instance of this card.
    /// </summary>
    /// <param name="_strFileName"></param>
    public LocalCard(string _strFileName) : base()
    {
        OpenCard(_strFileName);
        ReadOnly = false;
        // The file objects are cleared after OpenCard and loaded later on demand through the
        // getters.
        Settings = null;
        MetaFile = null;
        Geometry = null;
        Layout = null;
        Tracking = null;
        Statistics = null;
        Boundary = null;
        Route = null;
    }

    /// <summary>
    /// Opens the card in the existing folder _strFileName.
    /// </summary>
    /// <param name="_strFileName">String representation of the folder name.</param>
    /// <returns></returns>
    public override bool OpenCard(string _strFileName, bool _bAppend = false)
    {
        DirectoryInfo diTemp = new DirectoryInfo(_strFileName);
        if (!diTemp.Exists)
            return false;
        CardPath = diTemp.FullName;

        return true;
    }

    /// <summary>
    /// Sync the InCard with this card.
    /// </summary>
    /// <param name="InCard">The incoming card whose data is merged into this card.</param>
    public override void SynchCard(DataCard InCard)
    {
        Voyager2HandshakeFile pInMeta = InCard.GetMetaFile();
        if (pInMeta == null)
            return;

        // Without a pending handshake in the incoming card nothing is merged.
        HandshakeRecord pHandshake = pInMeta.GetPendingSuidRecord();
        if (pHandshake == null)
            return;

        if (Settings == null) GetSettings();
        GrowerSetupFile pInSettings = InCard.GetSettings();
        if (pInSettings != null)
        {
            if (Settings != null)
                Settings.MergeFrom(pInSettings);
            else
            {
                // When this card has no settings, the incoming file is duplicated into this card's
                // folder instead of merged.
                Settings = (GrowerSetupFile)pInSettings.Duplicate(System.IO.Path.Combine(CardPath, StringResources.LookupString(11639)), true);
            }
        }

        int k = InCard.GetRecordCount();
        for (int iCounter = 0; iCounter < k; iCounter++)
        {
            FarmSetupFile pInFarm = InCard.GetRecord(iCounter);
            if (pInFarm != null)
            {
                string strFarmID = pInFarm.Save().GetIdString();
                FarmSetupFile pFarm = FindRecord(strFarmID);
                if (pFarm != null)
                    pFarm.MergeFrom(pInFarm);
                else
                {
                    pFarm = (FarmSetupFile)pInFarm.Duplicate(System.IO.Path.Combine(CardPath, StringResources.LookupString(11639)), true);
                    Records.Add(pFarm);
                }

                for (int l = pInFarm.GetRecordType(), iFieldCounter = 0; iFieldCounter < l; iFieldCounter++)
                {
                    FieldFile pInField = pInFarm.GetRecord(iFieldCounter);
                    if (pInField == null)
                        continue;

                    FieldSetupRecord pInFieldRec = pInField.GetFieldRecord();
                    FieldFile pField = FindFeature(pInFieldRec.GetIdString());
                    if (pField != null)
                    {
                        FieldSetupRecord pFieldRec = pField.GetFieldRecord();
                        // A field whose farm name differs is moved to the farm being merged only
                        // when the incoming copy has the newer timestamp; older ones are ignored.
                        if (pInFieldRec.GetName() != pFieldRec.GetName())
                        {
                            if (pFieldRec.GetTimestamp() < pInFieldRec.GetTimestamp())
                            {
                                FarmSetupFile pOwner = FindRecord(pFieldRec.GetName());
                                MergeFeature(pOwner, pFarm, pField).MergeFrom(pInField);
                            }
                        }
                        else
                        {
                            pField.MergeFrom(pInField);
                        }
                    }
                    else
                    {
                        pFarm.CopyRecord(pInField).MergeFrom(pInField);
                    }
                }
            }
        }

        if (Layout == null) GetLayout();
        ProductSetupFile pInLayout = InCard.GetLayout();
        if (pInLayout != null)
        {
            if (Layout != null)
                Layout.MergeFrom(pInLayout);
            else
            {
                Layout = (ProductSetupFile)pInLayout.Duplicate(System.IO.Path.Combine(CardPath, StringResources.LookupString(11639)), true);
            }
        }
        if (Geometry == null) GetGeometry();
        OperatorSetupFile pInGeometry = InCard.GetGeometry();
        if (pInGeometry != null)
        {
            if (Geometry != null)
                Geometry.MergeFrom(pInGeometry);
            else
            {
                Geometry = (OperatorSetupFile)pInGeometry.Duplicate(System.IO.Path.Combine(CardPath, StringResources.LookupString(11639)), true);
            }
        }

        // Saving before the handshake is archived means a failure during the folder copy leaves
        // the handshake pending, so the sync can run again.
        Save();

        // Copies the data folder.
        string InCardFolder = InCard.GetDataFolder();
        string ThisFolder = this.GetDataFolder();
        // The data folder is copied only when this card has none; an existing folder is never
        // merged.
        if (!Directory.Exists(ThisFolder))
        {
            FileOps.CopyPath(InCardFolder, ThisFolder);
        }
        pHandshake.SetArchived(true);
        pHandshake.MarkDeleted();
        InCard.Save();
    }

    /// <summary>
    /// Finds the field with the given ID in any of the farms of this card.
    /// </summary>
    /// <param name="_strFieldID"></param>
    /// <returns></returns>
    protected FieldFile FindFeature(string _strFieldID)
    {
        FieldFile pField = null;

        for (int nCounter = GetRecordCount(), nEntryCounter = 0; nEntryCounter < nCounter && pField == null; ++nEntryCounter)
        {
            // Stops at the first farm that holds the field.
            pField = GetRecord(nEntryCounter).FindRecordByName(_strFieldID);
        }

        return pField;
    }

    /// <summary>
    /// Moves the field _pField from the farm _pSourceFarm to the farm _pTargetFarm.
    /// </summary>
    /// <param name="_pSourceFarm"></param>
    /// <param name="_pTargetFarm"></param>
    /// <param name="_pField"></param>
    /// <returns>The field's copy in the target farm.</returns>
    public FieldFile MergeFeature(FarmSetupFile _pSourceFarm, FarmSetupFile _pTargetFarm, FieldFile _pField)
    {
        // The copy is made before the delete so the field still exists if the copy fails.
        FieldFile pCopy = _pTargetFarm.CopyRecord(_pField);
        _pSourceFarm.DeleteRecord(_pField.GetFieldRecord().GetIdString());
        pCopy.Save();
        return pCopy;
    }
}

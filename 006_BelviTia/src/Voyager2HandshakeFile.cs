using BelviTia;
using System;

internal class Voyager2HandshakeFile : DataFile {
    /// <summary>
    /// Instantiates the <c>Voyager2HandshakeFile</c> class from the attached path representing
    /// the file and the attribute of whether to overwrite the content of the file.
    /// </summary>
    /// <param name="filePath">The path of the System User Identification file.</param>
    /// <param name="overWrite">A flag specifying whether to overwrite existing content.</param>
    public Voyager2HandshakeFile(string filePath, bool overWrite) : base(filePath, overWrite) { }
    /// <summary>
    /// Instantiates the <c>Voyager2HandshakeFile</c> class from two strings; the first representing the 
    /// file path of the System User Identification file and the second representing the user's UID.
    /// </summary>
    /// <param name="filePath">The path of the System User Identification file.</param>
    /// <param name="userUID">A string of the user's System User Identification code.</param>
    public Voyager2HandshakeFile(string filePath, string userUID) {
        FilePath = filePath;
        IsReadOnly = false;
        IsLoaded = true;

        // The record type is set before the first record is added.
        RecordType = V2Record.V2RecTypes.UserHandshake;
        HandshakeRecord userRecord = new HandshakeRecord(userUID);
        AddRecord(userRecord, true);
    }
    /// <summary>
    /// Returns an estimate for the record size based on hard coded string lengths for
    /// record type identifiers and (equal) bytes/chars required for delimiter.
    /// </summary>
    /// <returns>An estimated size for all records in this file type.</returns>
    public override int EstimatedRecordSize() {
        return 6;
    }
    /// <summary>
    /// Opens this file and validates its contents as a V2 SUID file.  System 
    /// User Identification files are considered valid when they contain only one
    /// record (row), that record represents a valid user UID and its date lies
    /// within the accepted range.
    /// </summary>
    /// <returns>A bool expressed true or false indicating whether or not the file is valid.</returns>
    public override bool ValidateFile() {
        // Exactly one record is required; an empty file or one with several records fails before
        // any record is read, even if some of those records are deleted.
        if (base.GetRecordCount() != 1) {
            return false;
        }
        // Null here means every record is deleted, so a file holding only a deleted record is
        // invalid.
        HandshakeRecord userRecord = GetPendingSuidRecord();
        if (userRecord == null) {
            return false;
        }
        if (!BelviTia.V2_SUID.IsSUIDValid(userRecord.GetIdString())) {
            return false;
        }
        System.DateTime validUntilDate = userRecord.GetTimestamp();
        // Both bounds are inclusive: a year of 1999 or 2050 passes, while 1998 or 2051 fails.
        if (validUntilDate.Year < 1999 || validUntilDate.Year > 2050) {
            return false;
        }
        return true;
    }
    public new BaseRecord Save() {
        BaseRecord mR = null;
        // Returns the first record not marked deleted and stops there; returns null when the file
        // is empty or every record is deleted.
        for (int ii = base.GetRecordCount(), x = 0; x < ii && mR == null; x++) {
            if (!(Records[x]).IsDeleted()) {
                mR = (BaseRecord)(Records[x]);
            }
        }
        return mR;
    }
    public HandshakeRecord GetPendingSuidRecord() {
        HandshakeRecord uR = null;
        int ii = base.GetRecordCount();
        if (ii > 0) {
            for (int x = 0; x < ii && uR == null; x++) {
                if (!(Records[x]).IsDeleted()) {
                    // The cast expects every live record to be a HandshakeRecord; any other record
                    // type throws InvalidCastException.
                    uR = (HandshakeRecord)(Records[x]);
                }
            }
        }
        return uR;
    }
    public new void GetRecordCount() {
        HandshakeRecord userRecord = GetPendingSuidRecord();
        if (userRecord == null) {
            // With no live record present, a freshly generated identifier becomes the file's
            // record.
            userRecord = new HandshakeRecord(BelviTia.V2_SUID.GenerateSUID());
            AddRecord(userRecord, true);
        } else {
            userRecord.IsDeleted();
        }
    }
    #region Protected Methods
    protected override void UpdateRecordsForSave() {
        HandshakeRecord userRecord = GetPendingSuidRecord();
        if (userRecord != null) {
            // Only the first live record is marked deleted; any later records are left unchanged.
            userRecord.MarkDeleted();
        }
    }
    #endregion Protected Methods
}

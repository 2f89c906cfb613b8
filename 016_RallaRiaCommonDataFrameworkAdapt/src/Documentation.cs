/*
 * Wraps one ADAPT logged-data record, together with its catalog and documents, as a documentation
 * object. The constructor resolves the field immediately: it looks up the catalog field whose
 * reference id equals the logged data's FieldId and passes the result to the field mapper.
 * GetSessions is an iterator, so the session mapper runs only when the sequence is enumerated. At
 * that point it reads the current Task property, which means a Task set after construction but
 * before enumeration is the one that gets mapped.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.AdaptMapper
{
    public class Documentation : IDocumentation, IDisposable
    {
        private readonly LoggedData _loggedData;
        private readonly Catalog _catalog;
        private readonly Documents _documents;
        private readonly ISessionContextMapper _sessionContextMapper;
        private readonly IFieldMapper _fieldMapper;

        /// <summary>
        /// Falls back to concrete session and field mappers, so callers only supply the ADAPT data.
        /// </summary>
        public Documentation(LoggedData loggedData, Catalog catalog, Documents documents) : this(loggedData, catalog, documents, new SessionContextMapper(), new FieldMapper())
        {
        }

        public Documentation(LoggedData loggedData, Catalog catalog, Documents documents, ISessionContextMapper sessionContextMapper, IFieldMapper fieldMapper)
        {
            _loggedData = loggedData;
            _catalog = catalog;
            _documents = documents;
            _sessionContextMapper = sessionContextMapper;
            _fieldMapper = fieldMapper;
            // Must run after the three data fields are assigned, because FindAndMapField reads
            // _catalog and _loggedData.
            Field = FindAndMapField();
            DisplayInformation = null;
        }

        public void Dispose()
        {
        }

        public IEnumerable<SessionContext> GetSessions()
        {
            // Produces exactly one session per documentation, built from all of the wrapped ADAPT
            // data.
            yield return _sessionContextMapper.Map(_catalog, _documents, _loggedData, Task);
        }

        private Field FindAndMapField()
        {
            // FirstOrDefault yields null when no catalog field matches the FieldId, and that null
            // is still handed to the field mapper.
            var field = _catalog.FindBy<AgGateway.ADAPT.ApplicationDataModel.Logistics.Field>(fields => fields.FirstOrDefault(x => x.Id.ReferenceId == _loggedData.FieldId));
            return _fieldMapper.Map(_catalog, field);
        }

        public Guid Id { get; set; }
        public Field Field { get; set; }
        public Task Task { get; set; }
        public DisplayInformation DisplayInformation { get; set; }
        public DocumentationProperties Properties { get; set; }
    }
}

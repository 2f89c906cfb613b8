/*
 * Presents a set of HID module records as one documentation: `GetSessions` groups them by session
 * key and maps each group to a session context, while `Id` and `Field` are both derived from the
 * first module only. The mappers and id generator come in through the constructor, and the short
 * constructor supplies default implementations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.HidExtractor.Import;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using Task = RallaRia.CommonDataFramework.ObjectModel.Setup.Task;

namespace RallaRia.CommonDataFramework.HidExtractor
{
    public class HidDocumentation: IDocumentation
    {
        /// <summary>
        /// Enumerated again by each property or method that reads it, so a lazy source is
        /// re-evaluated on every access.
        /// </summary>
        private readonly IEnumerable<HidModule> _fieldHidModules;
        private readonly IFieldMapper _fieldMapper;
        private readonly IIdGenerator _idGenerator;
        private readonly ISessionContextMapper _sessionContextMapper;
        private Field _field;

        public HidDocumentation(IEnumerable<HidModule> fieldHidModules)
            : this(fieldHidModules,
                new FieldMapper(),
                new IdGenerator(),
                new SessionContextMapper())
        {
        }

        public HidDocumentation(IEnumerable<HidModule> fieldHidModules, IFieldMapper fieldMapper, IIdGenerator idGenerator, ISessionContextMapper sessionContextMapper)
        {
            _fieldHidModules = fieldHidModules;
            _fieldMapper = fieldMapper;
            _idGenerator = idGenerator;
            _sessionContextMapper = sessionContextMapper;
        }

        public void Dispose()
        {
        }

        public IEnumerable<SessionContext> GetSessions()
        {
            // Produces one `SessionContext` per distinct `SessionKey`, in first-seen order; the
            // query is deferred, so every enumeration maps the groups again.
            return _fieldHidModules.GroupBy(x => x.SessionKey)
                .Select(d => _sessionContextMapper.Map(d.AsEnumerable()));
        }

        /// <summary>
        /// With at least one module, the id is generated from the first module's `ModuleId`; with
        /// none, every read returns a new random Guid.
        /// </summary>
        public Guid Id { get { var module = _fieldHidModules.FirstOrDefault();
                return module != null ? _idGenerator.Generate(module.ModuleId) : Guid.NewGuid();} set{ } }

        /// <summary>
        /// Mapped once from the first module on first read and cached in `_field`; the setter
        /// ignores its value.
        /// </summary>
        public Field Field { get { return _field ?? ( _field = MapField() ); } set { } }

        private Field MapField()
        {
            return _fieldMapper.Map(_fieldHidModules.FirstOrDefault());
        }

        public Task Task { get; set; }

        public DisplayInformation DisplayInformation { get { return new DisplayInformation() { DisplayName = "GS3_2630" }; } set { } }

        public DocumentationProperties Properties { get { return new DocumentationProperties() { IsHid = true }; } set { } }
    }
}

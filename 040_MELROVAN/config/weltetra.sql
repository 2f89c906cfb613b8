-- The ERP (Weltetra) tables that 040's SQL reads (PARALELISMO.HarvestAndCutsTable.cs, PARALELISMO.WeltetraPlots.cs, PARALELISMO.WeltetraQueries.cs), in their
-- plainest form: the columns the queries name, keyed as their joins are. The same schema serves the databases weltetra
-- and quavalor. Load: psql -d weltetra -f weltetra.sql
CREATE TABLE fi15t (
    fi15codcf integer, fi15emp05 integer, fi15flagcf char(1),
    fi15nome text, fi15cidade text, fi15fonec text, fi15foner text, fi15celcf text,
    PRIMARY KEY (fi15codcf, fi15emp05, fi15flagcf)
);
-- Properties (cn02codpro, sequence cn02seqpro) of a company (cn02codemp).
CREATE TABLE cn02t (
    cn02codemp integer, cn02codpro integer, cn02seqpro integer,
    cn02funagr text, cn02cidade text, cn02flacla text, cn02incra text, cn02foresc integer,
    fi15codcf integer, fi15emp05 integer, fi15flagcf char(1),
    PRIMARY KEY (cn02codemp, cn02codpro, cn02seqpro)
);
-- Distance (km) from a property to each mill (cn02cempun).
CREATE TABLE cn02t16 (
    cn02codemp integer, cn02codpro integer, cn02seqpro integer, cn02cempun integer, cn02kmemp numeric,
    PRIMARY KEY (cn02codemp, cn02codpro, cn02seqpro, cn02cempun)
);
CREATE TABLE sc07t (sc01codemp integer, sc07setor integer, sc07dsc text, PRIMARY KEY (sc01codemp, sc07setor));
CREATE TABLE sc30t (sc01codemp integer, sc30codigo integer, sc30descri text, PRIMARY KEY (sc01codemp, sc30codigo));
CREATE TABLE sc31t (sc01codemp integer, sc31codigo integer, sc30codigo integer, PRIMARY KEY (sc01codemp, sc31codigo));
CREATE TABLE sc23t (sc01codemp integer, sc23codvar integer, sc23desvar text, PRIMARY KEY (sc01codemp, sc23codvar));
-- Plots (sc10cod, letter sc10letra) of a property.
CREATE TABLE sc10t1 (
    cn02codemp integer, cn02codpro integer, cn02seqpro integer, sc10cod integer, sc10letra text,
    sc07setor integer, sc31codigo integer, sc10areaha numeric, sc10km numeric, sc10comsol text, sc10ativo char(1),
    PRIMARY KEY (cn02codemp, cn02codpro, cn02seqpro, sc10cod, sc10letra)
);
-- A plot's parts (sc10parte) in each harvest (sc10safra): variety, planting date, cut and planted area.
CREATE TABLE sc10t3 (
    cn02codemp integer, cn02codpro integer, cn02seqpro integer, sc10cod integer, sc10letra text,
    sc10safra integer, sc10parte integer, sc23codvar integer, sc10dtplan date, sc10corte integer, sc10arepla numeric,
    PRIMARY KEY (cn02codemp, cn02codpro, cn02seqpro, sc10cod, sc10letra, sc10safra, sc10parte)
);

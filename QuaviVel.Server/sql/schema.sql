-- PostgreSQL schema of the server: tables and one function per stored procedure that SQL.cs
-- calls. Loaded by start-site.sh; safe to load again.

CREATE TABLE IF NOT EXISTS zakaznik (
    id               varchar(50) PRIMARY KEY,
    login            varchar(100) NOT NULL UNIQUE,
    heslo            varchar(100) NOT NULL,
    alertenabled     boolean,
    alertafterhours  integer,
    mail             varchar(200),
    dorucenky        boolean NOT NULL DEFAULT false
);

CREATE TABLE IF NOT EXISTS soubor (
    f_id       serial PRIMARY KEY,
    f_jmeno    varchar(260) NOT NULL,
    f_velikost integer NOT NULL,
    f_data     bytea NOT NULL,
    f_crc      integer
);

CREATE TABLE IF NOT EXISTS prenos (
    id                serial PRIMARY KEY,
    f_id              integer NOT NULL REFERENCES soubor(f_id),
    id_odesilatel     varchar(50) NOT NULL REFERENCES zakaznik(id),
    id_prijemce       varchar(50) NOT NULL REFERENCES zakaznik(id),
    stazeno           boolean NOT NULL DEFAULT false,
    datum_odeslani    timestamp NOT NULL DEFAULT now(),
    datum_stazeni     timestamp,
    povolene_zarizeni smallint NOT NULL DEFAULT 0,
    stazeno_zarizenim smallint NOT NULL DEFAULT 0,
    je_dorucenka      boolean NOT NULL DEFAULT false
);

CREATE TABLE IF NOT EXISTS logy (
    id          bigserial PRIMARY KEY,
    zprava      text,
    id_translog integer,
    id_zakaznik varchar(50),
    cas         timestamp NOT NULL DEFAULT now()
);

CREATE OR REPLACE FUNCTION SPR_ZalogujUzivatele(login varchar, pass varchar, id varchar DEFAULT NULL)
RETURNS varchar LANGUAGE plpgsql AS $$
DECLARE uid varchar;
BEGIN
    SELECT z.id INTO uid FROM zakaznik z WHERE z.login = SPR_ZalogujUzivatele.login AND z.heslo = pass;
    IF uid IS NULL THEN
        RAISE EXCEPTION 'Neúspěšný login' USING ERRCODE = '60001';
    END IF;
    RETURN uid;
END $$;

CREATE OR REPLACE FUNCTION SPR_UlozPrenosSouboru(uid varchar, F_jmeno varchar, F_filesize integer, F_Data bytea,
    F_FileCRC integer, TargetUserId varchar, IsDorucenka boolean DEFAULT false)
RETURNS integer LANGUAGE plpgsql AS $$
DECLARE noveId integer;
BEGIN
    IF NOT EXISTS (SELECT 1 FROM zakaznik WHERE zakaznik.id = TargetUserId) THEN
        RAISE EXCEPTION 'Uživatel nemá dostatečné oprávnění k odeslání souboru.';
    END IF;
    INSERT INTO soubor (f_jmeno, f_velikost, f_data, f_crc) VALUES (F_jmeno, F_filesize, F_Data, F_FileCRC)
        RETURNING f_id INTO noveId;
    INSERT INTO prenos (f_id, id_odesilatel, id_prijemce, je_dorucenka) VALUES (noveId, uid, TargetUserId, IsDorucenka);
    RETURN noveId;
END $$;

CREATE OR REPLACE FUNCTION SPR_SeznamNestazenychPrenosu(uid varchar)
RETURNS TABLE ("Id" integer, "IdOdesilatel" varchar, "IdPrijemce" varchar, "Odeslano" boolean, "Stazeno" boolean,
    "DatumOdeslani" timestamp, "DatumStazeni" timestamp, "PovoleneZarizeni" smallint, "StazenoZarizenim" smallint,
    "F_Id" integer, "F_Jmeno" varchar, "F_Velikost" integer, "F_Data" bytea, "F_Crc" integer)
LANGUAGE sql AS $$
    SELECT p.id, p.id_odesilatel, p.id_prijemce, true, p.stazeno, p.datum_odeslani, p.datum_stazeni,
           p.povolene_zarizeni, p.stazeno_zarizenim, s.f_id, s.f_jmeno, s.f_velikost, NULL::bytea, s.f_crc
    FROM prenos p JOIN soubor s ON s.f_id = p.f_id
    WHERE p.id_prijemce = uid AND NOT p.stazeno
    ORDER BY p.id
$$;

CREATE OR REPLACE FUNCTION SPR_StahniSouborById(uid varchar, F_Id varchar)
RETURNS TABLE ("F_Id" integer, "F_Jmeno" varchar, "F_Velikost" integer, "F_Data" bytea, "F_Crc" integer)
LANGUAGE sql AS $$
    SELECT s.f_id, s.f_jmeno, s.f_velikost, s.f_data, s.f_crc
    FROM soubor s JOIN prenos p ON p.f_id = s.f_id
    WHERE s.f_id = CAST(SPR_StahniSouborById.F_Id AS integer) AND p.id_prijemce = uid
$$;

CREATE OR REPLACE FUNCTION SPR_OznacSouborDownloaded(F_Id integer)
RETURNS void LANGUAGE sql AS $$
    UPDATE prenos SET stazeno = true, datum_stazeni = now() WHERE prenos.f_id = SPR_OznacSouborDownloaded.F_Id
$$;

CREATE OR REPLACE FUNCTION SPR_dorucenky(F_Id integer)
RETURNS TABLE (nazev varchar, "uploadTime" timestamp, "downloadTime" timestamp, "UserId" varchar, "TargetUserId" varchar)
LANGUAGE sql AS $$
    SELECT s.f_jmeno, p.datum_odeslani, p.datum_stazeni, p.id_odesilatel, p.id_prijemce
    FROM prenos p JOIN soubor s ON s.f_id = p.f_id JOIN zakaznik z ON z.id = p.id_odesilatel
    WHERE p.f_id = SPR_dorucenky.F_Id AND z.dorucenky AND NOT p.je_dorucenka
$$;

CREATE OR REPLACE FUNCTION SPR_VratNastaveni(uid varchar)
RETURNS TABLE (alertenabled boolean, "AlertAfterHours" integer, "MailZakaznika" varchar, "Dorucenka" boolean)
LANGUAGE sql AS $$
    SELECT z.alertenabled, z.alertafterhours, z.mail, z.dorucenky FROM zakaznik z WHERE z.id = uid
$$;

CREATE OR REPLACE FUNCTION SPR_UlozNastaveni(uid varchar, alertenabled boolean, AlertAfterHours integer DEFAULT NULL,
    Mail varchar DEFAULT NULL, Dorucenky varchar DEFAULT 'false')
RETURNS void LANGUAGE sql AS $$
    UPDATE zakaznik SET alertenabled = SPR_UlozNastaveni.alertenabled, alertafterhours = SPR_UlozNastaveni.AlertAfterHours,
        mail = SPR_UlozNastaveni.Mail, dorucenky = CAST(SPR_UlozNastaveni.Dorucenky AS boolean)
    WHERE zakaznik.id = uid
$$;

CREATE OR REPLACE FUNCTION SPR_UlozChybu(message varchar, idTranslog integer DEFAULT NULL, idZakaznik varchar DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO logy (zprava, id_translog, id_zakaznik) VALUES (message, idTranslog, idZakaznik)
$$;

-- Source of AIRCRAFT_ESC_settings.db3, the firmware database the firmware page reads.
-- Rebuild: rm -f AIRCRAFT_ESC_settings.db3 && sqlite3 AIRCRAFT_ESC_settings.db3 < AIRCRAFT_ESC_settings.sql
--
-- CanFastUpgradeView/UartFastUpgradeView run
--   SELECT * FROM software a left join controller b on a.controller_key=b.key
--                            left join splash c on b.splash_key=c.key
--   WHERE c.title = <controller> AND b.name = <hardware> AND a.version = <version>
-- and read the row by position: column 1 (software.file) goes to GetFirmwares as the firmware
-- text, column 10 (splash.encode_key) as its key. So the column order below matters:
--   0 a.key, 1 a.file, 2 a.version, 3 a.controller_key, 4 a.date,
--   5 b.key, 6 b.name, 7 b.splash_key, 8 c.key, 9 c.title, 10 c.encode_key.
-- splash is the controller type the device reports, controller its hardware, software its
-- firmware versions (FrmMain.GetFirmwareList lists them newest date first).
--
-- software.file is the plain (not encrypted) firmware text that GetFirmwares (stubs/Native/common.c)
-- turns into link.bin and app.bin: "<link hex>:<app hex>:<checksum>", where the checksum is the
-- 32-bit sum of all link and app bytes as 8 hex digits. A link part of zeros means "no link image";
-- app ends in a 17-byte trailer holding the version text, zero-padded (the UART fast path leaves it
-- out; the device stand-in takes its new version from it).

CREATE TABLE splash(key INTEGER PRIMARY KEY, title TEXT NOT NULL, encode_key BLOB NOT NULL);
CREATE TABLE controller(key INTEGER PRIMARY KEY, name TEXT NOT NULL, splash_key INTEGER NOT NULL REFERENCES splash(key));
CREATE TABLE software(key INTEGER PRIMARY KEY, file TEXT NOT NULL, version TEXT NOT NULL,
                      controller_key INTEGER NOT NULL REFERENCES controller(key), date TEXT NOT NULL);

INSERT INTO splash VALUES
  (1, 'XR_FOC_ESC_V5',   X'5846354B455930303030303030303030'),
  (2, 'AIRCRAFT_ESC_V2', X'4145324B455930303030303030303030'),
  (3, 'DATALINK',        X'444C4B45593030303030303030303030');

INSERT INTO controller VALUES
  (1, 'HW_V5_80A', 1),
  (2, 'HW_V2_40A', 2),
  (3, 'DL_HW_V1',  3);

-- One image per row: link is `link_len` bytes of (i*13+1)%256, or zeros when link_seed is 0;
-- the app body is `body_len` bytes of (i*seed+7)%256, then the 17-byte version trailer.
CREATE TEMP TABLE image(key INTEGER, version TEXT, controller_key INTEGER, date TEXT,
                        link_len INTEGER, link_seed INTEGER, body_len INTEGER, seed INTEGER);
INSERT INTO image VALUES
  (1, 'V103', 1, '2026-03-01', 16, 0, 1100, 31),
  (2, 'V104', 1, '2026-09-15', 32, 13, 1500, 37),
  (3, 'V201', 2, '2026-04-10', 16, 0, 600, 41),
  (4, 'V202', 2, '2026-10-20', 16, 0, 700, 43),
  (5, 'V110', 3, '2026-05-05', 16, 0, 800, 47),
  (6, 'V111', 3, '2026-11-11', 16, 0, 900, 53);

CREATE TEMP TABLE n(i INTEGER PRIMARY KEY);
WITH RECURSIVE c(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM c WHERE i < 4095) INSERT INTO n SELECT i FROM c;

INSERT INTO software(key, file, version, controller_key, date)
SELECT m.key,
       (SELECT group_concat(printf('%02X', CASE WHEN m.link_seed = 0 THEN 0 ELSE (i * m.link_seed + 1) % 256 END), '')
          FROM (SELECT i FROM n WHERE i < m.link_len ORDER BY i))
       || ':' ||
       (SELECT group_concat(printf('%02X', (i * m.seed + 7) % 256), '')
          FROM (SELECT i FROM n WHERE i < m.body_len ORDER BY i))
       || hex(m.version) || substr(hex(zeroblob(17)), 1, 34 - 2 * length(m.version))
       || ':' ||
       printf('%08X',
              (SELECT coalesce(sum(CASE WHEN m.link_seed = 0 THEN 0 ELSE (i * m.link_seed + 1) % 256 END), 0) FROM n WHERE i < m.link_len)
            + (SELECT sum((i * m.seed + 7) % 256) FROM n WHERE i < m.body_len)
            + (SELECT sum(unicode(substr(m.version, i + 1, 1))) FROM n WHERE i < length(m.version))),
       m.version, m.controller_key, m.date
  FROM image m;

-- AlvaLor sample catalogue: invented enclosures and devices, for the stand-in platform and tests.
-- Tables and columns follow src/Database/Models (sqlite-net mapping: string -> varchar,
-- double -> float, int -> integer). All sizes in mm.

CREATE TABLE "gehaeuse_gr" (
    "Gruppe"   varchar,
    "deutsch"  varchar,
    "english"  varchar,
    "francais" varchar,
    "espanol"  varchar
);

CREATE TABLE "gehaeuse" (
    "_id"          varchar,
    "AnzahlTueren" varchar,
    "Gruppe"       varchar,
    "KFaktor"      float,
    "Breite"       float,
    "Hoehe"        float,
    "Tiefe"        float,
    "Frontbreite"  float,
    "Fronthoehe"   float,
    "Rueckbreite"  float,
    "Rueckhoehe"   float,
    "Seitentiefe"  float,
    "Seitenhoehe"  float,
    "Dachbreite"   float,
    "Dachtiefe"    float
);

CREATE TABLE "geraete" (
    "_id"                                     integer primary key autoincrement not null,
    "Geraeteart"                              float,
    "Artnr"                                   varchar,
    "Breite"                                  float,
    "Hoehe"                                   float,
    "Tiefe"                                   float,
    "WandDach"                                float,
    "F1"                                      float,
    "F2"                                      float,
    "F3"                                      float,
    "Klimatuer1200mm_links"                   varchar,
    "Klimatuer1200mm_rechts"                  varchar,
    "Klimatuer800mm"                          varchar,
    "Klimatuer600mm"                          varchar,
    "Basiscontroller"                         varchar,
    "Comfortcontroller"                       varchar,
    "AusfuehrgEdelstahl_wasserfuehrTeile_V4A" varchar,
    "KTSSchrankTuer"                          float,
    "Frequenz"                                float,
    "Spannung"                                float,
    "Bildname"                                varchar,
    "Schrankbreite"                           float,
    "Schrankhoehe"                            float,
    "Schranktiefe"                            float,
    "CSOutdoor"                               varchar,
    "Variant"                                 varchar
);

-- Enclosure groups; SO is the custom size (Page3Casing's manual input button looks for it).
INSERT INTO "gehaeuse_gr" ("Gruppe", "deutsch", "english", "francais", "espanol") VALUES
    ('KG', 'Kompaktgehäuse', 'Compact enclosure',      'Coffret compact',  'Caja compacta'),
    ('SO', 'Sondergröße',    'Custom size',            'Taille spéciale',  'Tamaño especial'),
    ('SR', 'Standschrank',   'Floor-standing cabinet', 'Armoire sur pied', 'Armario de pie');

-- Enclosures. KFaktor 5 stands for 5.5 W/(m²K) (sheet steel), 3 for 3.5 (plastic).
-- Front/rear faces are Breite x Hoehe, sides Tiefe x Hoehe, the roof Breite x Tiefe.
INSERT INTO "gehaeuse" ("_id", "AnzahlTueren", "Gruppe", "KFaktor", "Breite", "Hoehe", "Tiefe",
                        "Frontbreite", "Fronthoehe", "Rueckbreite", "Rueckhoehe",
                        "Seitentiefe", "Seitenhoehe", "Dachbreite", "Dachtiefe") VALUES
    ('20300500', '1', 'KG', 3,  300,  500, 250,   300,  500,  300,  500,  250,  500,  300, 250),
    ('20400800', '1', 'KG', 5,  400,  800, 300,   400,  800,  400,  800,  300,  800,  400, 300),
    ('20600380', '1', 'KG', 5,  600,  380, 350,   600,  380,  600,  380,  350,  380,  600, 350),
    ('20760600', '1', 'KG', 5,  760,  600, 210,   760,  600,  760,  600,  210,  600,  760, 210),
    ('30602000', '1', 'SR', 5,  600, 2000, 500,   600, 2000,  600, 2000,  500, 2000,  600, 500),
    ('30801800', '1', 'SR', 5,  800, 1800, 600,   800, 1800,  800, 1800,  600, 1800,  800, 600),
    ('31202200', '2', 'SR', 5, 1200, 2200, 400,  1200, 2200, 1200, 2200,  400, 2200, 1200, 400);

-- Devices. Geraeteart: 1 cooling unit, 2 air/air heat exchanger, 3 fan, 4 air/water heat
-- exchanger, 5 heater. WandDach: 1 wall, 2 roof. Spannung in V, Frequenz in Hz (0 = DC).

-- 1 Cooling units. Power [W] = F1 + F2 * outside temperature + F3 * (inside temperature - 35).
-- The last rows are left out by the cooling unit query: door unit (KTSSchrankTuer 1), basic
-- controller only, stainless steel version, UL variant.
INSERT INTO "geraete" ("Geraeteart", "Artnr", "Breite", "Hoehe", "Tiefe", "WandDach", "F1", "F2", "F3",
                       "Klimatuer1200mm_links", "Klimatuer1200mm_rechts", "Klimatuer800mm", "Klimatuer600mm",
                       "Basiscontroller", "Comfortcontroller", "AusfuehrgEdelstahl_wasserfuehrTeile_V4A",
                       "KTSSchrankTuer", "Frequenz", "Spannung", "Bildname",
                       "Schrankbreite", "Schrankhoehe", "Schranktiefe", "CSOutdoor", "Variant") VALUES
    (1, 'CU-W0300',      280,  450, 160, 1,  580,  -8,  6,  '', '', '', '',  '', 'x', '',  0, 50, 230, 'img_device_cooler_wall.png', 0, 0, 0, '', ''),
    (1, 'CU-W0600',      320,  600, 200, 1, 1160, -16, 12,  '', '', '', '',  '', 'x', '',  0, 50, 230, 'img_device_cooler_wall.png', 0, 0, 0, '', ''),
    (1, 'CU-W1000',      400,  950, 260, 1, 1910, -26, 20,  '', '', '', '',  '', 'x', '',  0, 50, 230, 'img_device_cooler_wall.png', 0, 0, 0, '', ''),
    (1, 'CU-W2000',      500, 1400, 320, 1, 3750, -50, 40,  '', '', '', '',  '', 'x', '',  0, 50, 230, 'img_device_cooler_wall.png', 0, 0, 0, 'x', ''),
    (1, 'CU-R0500',      500,  300, 350, 2,  955, -13, 10,  '', '', '', '',  '', 'x', '',  0, 50, 230, 'img_device_cooler_roof.png', 0, 0, 0, '', ''),
    (1, 'CU-R1000',      590,  380, 400, 2, 1910, -26, 20,  '', '', '', '',  '', 'x', '',  0, 50, 230, 'img_device_cooler_roof.png', 0, 0, 0, '', ''),
    (1, 'CU-R1500',      800,  420, 500, 2, 2865, -39, 30,  '', '', '', '',  '', 'x', '',  0, 50, 230, 'img_device_cooler_roof.png', 0, 0, 0, '', ''),
    (1, 'CU-W0600-115',  320,  600, 200, 1, 1160, -16, 12,  '', '', '', '',  '', 'x', '',  0, 60, 115, 'img_device_cooler_wall.png', 0, 0, 0, '', ''),
    (1, 'CU-R1000-400',  590,  380, 400, 2, 1910, -26, 20,  '', '', '', '',  '', 'x', '',  0, 50, 400, 'img_device_cooler_roof.png', 0, 0, 0, '', ''),
    (1, 'CU-D1000',      560, 1600, 250, 1, 1910, -26, 20,  '', '', '', 'x', '', 'x', '',  1, 50, 230, 'img_device_cooler_door.png', 600, 2000, 500, '', ''),
    (1, 'CU-W1000-B',    400,  950, 260, 1, 1910, -26, 20,  '', '', '', '', 'x', '',  '',  0, 50, 230, 'img_device_cooler_wall.png', 0, 0, 0, '', ''),
    (1, 'CU-W1000-SS',   400,  950, 260, 1, 1910, -26, 20,  '', '', '', '',  '', 'x', 'x', 0, 50, 230, 'img_device_cooler_wall.png', 0, 0, 0, '', ''),
    (1, 'CU-W1000-UL',   400,  950, 260, 1, 1910, -26, 20,  '', '', '', '',  '', 'x', '',  0, 50, 230, 'img_device_cooler_wall.png', 0, 0, 0, '', 'UL');

-- 2 Air/air heat exchangers. F1 = specific heat output [W/K].
INSERT INTO "geraete" ("Geraeteart", "Artnr", "Breite", "Hoehe", "Tiefe", "WandDach", "F1", "F2", "F3",
                       "Klimatuer1200mm_links", "Klimatuer1200mm_rechts", "Klimatuer800mm", "Klimatuer600mm",
                       "Basiscontroller", "Comfortcontroller", "AusfuehrgEdelstahl_wasserfuehrTeile_V4A",
                       "KTSSchrankTuer", "Frequenz", "Spannung", "Bildname",
                       "Schrankbreite", "Schrankhoehe", "Schranktiefe", "CSOutdoor", "Variant") VALUES
    (2, 'AA-W020',       300,  600, 100, 1,  20,  0, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_aachanger_wall.png', 0, 0, 0, '', ''),
    (2, 'AA-W035',       400,  800, 120, 1,  35,  0, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_aachanger_wall.png', 0, 0, 0, '', ''),
    (2, 'AA-W050',       400, 1000, 120, 1,  50,  0, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_aachanger_wall.png', 0, 0, 0, '', ''),
    (2, 'AA-R050',       560,  320, 400, 2,  50,  0, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_aachanger_roof.png', 0, 0, 0, '', ''),
    (2, 'AA-R080',       800,  400, 500, 2,  80,  0, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_aachanger_roof.png', 0, 0, 0, '', ''),
    (2, 'AA-W050-115',   400, 1000, 120, 1,  50,  0, 0,  '', '', '', '',  '', '', '',  0, 60, 115, 'img_device_aachanger_wall.png', 0, 0, 0, '', '');

-- 3 Fans. F1 = air flow [m³/h], F2 = number of fans in the unit (side by side).
INSERT INTO "geraete" ("Geraeteart", "Artnr", "Breite", "Hoehe", "Tiefe", "WandDach", "F1", "F2", "F3",
                       "Klimatuer1200mm_links", "Klimatuer1200mm_rechts", "Klimatuer800mm", "Klimatuer600mm",
                       "Basiscontroller", "Comfortcontroller", "AusfuehrgEdelstahl_wasserfuehrTeile_V4A",
                       "KTSSchrankTuer", "Frequenz", "Spannung", "Bildname",
                       "Schrankbreite", "Schrankhoehe", "Schranktiefe", "CSOutdoor", "Variant") VALUES
    (3, 'FA-W0100',      150,  150,  80, 1, 100,  1, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_fan_wall.png', 0, 0, 0, '', ''),
    (3, 'FA-W0250',      200,  200, 100, 1, 250,  1, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_fan_wall.png', 0, 0, 0, '', ''),
    (3, 'FA-W0550',      255,  255, 120, 1, 550,  1, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_fan_wall.png', 0, 0, 0, '', ''),
    (3, 'FA-W0800',      255,  255, 120, 1, 800,  2, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_fan_wall.png', 0, 0, 0, '', ''),
    (3, 'FA-R0300',      300,  150, 300, 2, 300,  1, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_fan_roof.png', 0, 0, 0, '', ''),
    (3, 'FA-R0700',      300,  150, 300, 2, 700,  2, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_fan_roof.png', 0, 0, 0, '', ''),
    (3, 'FA-W0250-24',   200,  200, 100, 1, 250,  1, 0,  '', '', '', '',  '', '', '',  0,  0,  24, 'img_device_fan_wall.png', 0, 0, 0, '', ''),
    (3, 'FA-W0550-115',  255,  255, 120, 1, 550,  1, 0,  '', '', '', '',  '', '', '',  0, 60, 115, 'img_device_fan_wall.png', 0, 0, 0, '', '');

-- 4 Air/water heat exchangers. F1, F2, F3 = specific output [W/K] at 100, 200, 400 l/h water;
-- power [W] = F(volume) * (inside temperature - flow temperature). The query keeps only
-- Comfortcontroller 'x' with stainless water parts ('x'); AW-W1600-ST is left out.
INSERT INTO "geraete" ("Geraeteart", "Artnr", "Breite", "Hoehe", "Tiefe", "WandDach", "F1", "F2", "F3",
                       "Klimatuer1200mm_links", "Klimatuer1200mm_rechts", "Klimatuer800mm", "Klimatuer600mm",
                       "Basiscontroller", "Comfortcontroller", "AusfuehrgEdelstahl_wasserfuehrTeile_V4A",
                       "KTSSchrankTuer", "Frequenz", "Spannung", "Bildname",
                       "Schrankbreite", "Schrankhoehe", "Schranktiefe", "CSOutdoor", "Variant") VALUES
    (4, 'AW-W0800',      300,  600, 150, 1,  24,  32,  40,  '', '', '', '',  '', 'x', 'x',  0, 50, 230, 'img_device_awchanger_wall.png', 0, 0, 0, '', ''),
    (4, 'AW-W1600',      400,  900, 200, 1,  48,  64,  80,  '', '', '', '',  '', 'x', 'x',  0, 50, 230, 'img_device_awchanger_wall.png', 0, 0, 0, '', ''),
    (4, 'AW-R1300',      560,  300, 400, 2,  40,  52,  60,  '', '', '', '',  '', 'x', 'x',  0, 50, 230, 'img_device_awchanger_roof.png', 0, 0, 0, '', ''),
    (4, 'AW-R2500',      800,  350, 600, 2,  80, 100, 120,  '', '', '', '',  '', 'x', 'x',  0, 50, 230, 'img_device_awchanger_roof.png', 0, 0, 0, '', ''),
    (4, 'AW-W1600-ST',   400,  900, 200, 1,  48,  64,  80,  '', '', '', '',  '', 'x', '',   0, 50, 230, 'img_device_awchanger_wall.png', 0, 0, 0, '', ''),
    (4, 'AW-W1600-400',  400,  900, 200, 1,  48,  64,  80,  '', '', '', '',  '', 'x', 'x',  0, 50, 400, 'img_device_awchanger_wall.png', 0, 0, 0, '', '');

-- 5 Heaters. F1 = heating power [W].
INSERT INTO "geraete" ("Geraeteart", "Artnr", "Breite", "Hoehe", "Tiefe", "WandDach", "F1", "F2", "F3",
                       "Klimatuer1200mm_links", "Klimatuer1200mm_rechts", "Klimatuer800mm", "Klimatuer600mm",
                       "Basiscontroller", "Comfortcontroller", "AusfuehrgEdelstahl_wasserfuehrTeile_V4A",
                       "KTSSchrankTuer", "Frequenz", "Spannung", "Bildname",
                       "Schrankbreite", "Schrankhoehe", "Schranktiefe", "CSOutdoor", "Variant") VALUES
    (5, 'HE-W0050',       60,  140,  50, 1,   50,  0, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_heater_wall.png', 0, 0, 0, '', ''),
    (5, 'HE-W0150',       80,  200,  70, 1,  150,  0, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_heater_wall.png', 0, 0, 0, '', ''),
    (5, 'HE-W0400',      120,  300,  90, 1,  400,  0, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_heater_wall.png', 0, 0, 0, '', ''),
    (5, 'HE-W1000',      150,  450, 120, 1, 1000,  0, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_heater_wall.png', 0, 0, 0, '', ''),
    (5, 'HE-R0250',      200,   80, 200, 2,  250,  0, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_heater_roof.png', 0, 0, 0, '', ''),
    (5, 'HE-R0800',      300,  100, 300, 2,  800,  0, 0,  '', '', '', '',  '', '', '',  0, 50, 230, 'img_device_heater_roof.png', 0, 0, 0, '', ''),
    (5, 'HE-W0400-115',  120,  300,  90, 1,  400,  0, 0,  '', '', '', '',  '', '', '',  0, 60, 115, 'img_device_heater_wall.png', 0, 0, 0, '', '');

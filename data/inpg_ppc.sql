-- CivilProt database (SQLite in place of the Access file): schema, views and reference data.
-- Build: sqlite3 inpg_ppc.db < data/inpg_ppc.sql

-- System tables

CREATE TABLE sys_municipalities (mnc_key INTEGER PRIMARY KEY, mnc_name VARCHAR(50) NOT NULL);
CREATE TABLE sys_support_functions (spf_key INTEGER PRIMARY KEY, spf_name VARCHAR(100) NOT NULL);
CREATE TABLE j_classes_functions (jcf_key INTEGER PRIMARY KEY, jcf_cpc_id INT NOT NULL, jcf_spf_id INT NOT NULL);
CREATE TABLE sys_civil_protection_classes (cpc_key INTEGER PRIMARY KEY, cpc_parent_id INT NOT NULL,
	cpc_name VARCHAR(100) NOT NULL, cpc_details_table VARCHAR(50), cpc_details_prefix VARCHAR(10) NOT NULL,
	cpc_contains_objects BIT NOT NULL, cpc_child_object BIT NOT NULL, cpc_is_leaf BIT NOT NULL,
	cpc_enabled BIT NOT NULL, cpc_cardinality INT NOT NULL, cpc_menu_order INT NOT NULL,
	cpc_display_columns VARCHAR(255));
CREATE TABLE sys_outputs (sou_key INTEGER PRIMARY KEY, sou_name VARCHAR(50) NOT NULL, sou_output VARCHAR(255));
CREATE TABLE sys_config (cfg_key INTEGER PRIMARY KEY, cfg_name VARCHAR(50) NOT NULL, cfg_value VARCHAR(255));
CREATE TABLE sys_selection_values (ssv_key INTEGER PRIMARY KEY, ssv_column VARCHAR(50) NOT NULL,
	ssv_value INT NOT NULL, ssv_title VARCHAR(100) NOT NULL);
CREATE TABLE sys_searchable_fields (ssf_key INTEGER PRIMARY KEY, ssf_cpc_id INT NOT NULL, ssf_field VARCHAR(50) NOT NULL);
CREATE TABLE sys_control_size (csz_key INTEGER PRIMARY KEY, csz_name VARCHAR(50) NOT NULL,
	csz_width SMALLINT, csz_height SMALLINT);
CREATE TABLE sys_roles (rls_key INTEGER PRIMARY KEY, rls_cpc_id INT NOT NULL, rls_name VARCHAR(100) NOT NULL,
	rls_cardinality INT NOT NULL, rls_order INT NOT NULL);
CREATE TABLE sys_hospital_wards (hwr_key INTEGER PRIMARY KEY, hwr_name VARCHAR(100) NOT NULL);
CREATE TABLE sys_specialistic_outpatient_depts (ssd_key INTEGER PRIMARY KEY, ssd_speciality VARCHAR(100) NOT NULL);

-- Objects, individuals and their links

CREATE TABLE t_civil_protection_objects (cpo_key INTEGER PRIMARY KEY, cpo_cpc_id INT NOT NULL,
	cpo_name VARCHAR(100) NOT NULL, cpo_notes VARCHAR(500), cpo_last_update DATETIME);
CREATE TABLE j_object_visibility (ovs_key INTEGER PRIMARY KEY, ovs_cpo_id INT NOT NULL, ovs_mnc_id INT NOT NULL);
CREATE TABLE t_individuals (ind_key INTEGER PRIMARY KEY, ind_name VARCHAR(50) NOT NULL, ind_lastname VARCHAR(50) NOT NULL,
	ind_email VARCHAR(100), ind_home_phone VARCHAR(30), ind_work_phone VARCHAR(30), ind_cellphone VARCHAR(30),
	ind_work_cellphone VARCHAR(30), ind_last_update DATETIME);
CREATE TABLE j_individual_visibility (ivs_key INTEGER PRIMARY KEY, ivs_ind_id INT NOT NULL, ivs_mnc_id INT NOT NULL);
CREATE TABLE j_individuals_roles (jir_key INTEGER PRIMARY KEY, jir_cpo_id INT NOT NULL, jir_ind_id INT NOT NULL,
	jir_rls_id INT NOT NULL, jir_cellphone VARCHAR(30), jir_email VARCHAR(100), jir_phone VARCHAR(30),
	jir_fax VARCHAR(30), jir_last_update DATETIME);
CREATE TABLE j_hospital_wards (jhw_key INTEGER PRIMARY KEY, jhw_hsp_id INT NOT NULL, jhw_hwr_id INT NOT NULL,
	jhw_beds_number SMALLINT);
CREATE TABLE j_outpatient_depts_specs (jos_key INTEGER PRIMARY KEY, jos_opd_id INT NOT NULL, jos_ssd_id INT NOT NULL);

-- Details tables, one per leaf class with details; children carry the container in <p>_location_id

CREATE TABLE t_hospitals (hsp_key INTEGER PRIMARY KEY, hsp_cpo_id INT NOT NULL, hsp_address VARCHAR(100),
	hsp_phone VARCHAR(30), hsp_beds INT, hsp_emergency_room BIT DEFAULT FALSE, hsp_helipad BIT DEFAULT FALSE);
CREATE TABLE t_outpatient_departments (opd_key INTEGER PRIMARY KEY, opd_cpo_id INT NOT NULL, opd_address VARCHAR(100),
	opd_phone VARCHAR(30), opd_opening_hours VARCHAR(50));
CREATE TABLE t_nursing_homes (nrh_key INTEGER PRIMARY KEY, nrh_cpo_id INT NOT NULL, nrh_address VARCHAR(100),
	nrh_phone VARCHAR(30), nrh_guests INT, nrh_non_self_sufficient INT);
CREATE TABLE t_veterinary_clinics (vet_key INTEGER PRIMARY KEY, vet_cpo_id INT NOT NULL, vet_address VARCHAR(100),
	vet_phone VARCHAR(30), vet_large_animals BIT DEFAULT FALSE);
CREATE TABLE t_schools (sch_key INTEGER PRIMARY KEY, sch_cpo_id INT NOT NULL, sch_address VARCHAR(100),
	sch_phone VARCHAR(30), sch_school_level INT, sch_pupils INT, sch_staff SMALLINT, sch_gym BIT DEFAULT FALSE,
	sch_seismic_check DATETIME);
CREATE TABLE t_institutions (ins_key INTEGER PRIMARY KEY, ins_cpo_id INT NOT NULL, ins_address VARCHAR(100),
	ins_phone VARCHAR(30), ins_fax VARCHAR(30), ins_email VARCHAR(100));
CREATE TABLE t_sport_facilities (spo_key INTEGER PRIMARY KEY, spo_cpo_id INT NOT NULL, spo_address VARCHAR(100),
	spo_covered_area DOUBLE, spo_open_area DOUBLE, spo_changing_rooms BIT DEFAULT FALSE);
CREATE TABLE t_craft_industrial_businesses (cib_key INTEGER PRIMARY KEY, cib_cpo_id INT NOT NULL, cib_address VARCHAR(100),
	cib_phone VARCHAR(30), cib_activity VARCHAR(100), cib_employees INT, cib_hazardous_substances BIT DEFAULT FALSE);
CREATE TABLE t_farming_businesses (frm_key INTEGER PRIMARY KEY, frm_cpo_id INT NOT NULL, frm_address VARCHAR(100),
	frm_phone VARCHAR(30), frm_hectares DOUBLE, frm_livestock INT);
CREATE TABLE t_service_companies (svc_key INTEGER PRIMARY KEY, svc_cpo_id INT NOT NULL, svc_address VARCHAR(100),
	svc_phone VARCHAR(30), svc_service VARCHAR(100), svc_emergency_phone VARCHAR(30));
CREATE TABLE t_hotels_restaurants (hot_key INTEGER PRIMARY KEY, hot_cpo_id INT NOT NULL, hot_address VARCHAR(100),
	hot_phone VARCHAR(30), hot_beds INT, hot_seats INT, hot_stars SMALLINT);
CREATE TABLE t_emergency_areas (ema_key INTEGER PRIMARY KEY, ema_cpo_id INT NOT NULL, ema_address VARCHAR(100),
	ema_area_type INT, ema_surface DOUBLE, ema_capacity INT, ema_water BIT DEFAULT FALSE, ema_power BIT DEFAULT FALSE,
	ema_latitude DOUBLE, ema_longitude DOUBLE);
CREATE TABLE t_helicopter_landing_areas (hla_key INTEGER PRIMARY KEY, hla_cpo_id INT NOT NULL, hla_address VARCHAR(100),
	hla_surface_type INT, hla_latitude DOUBLE, hla_longitude DOUBLE, hla_night_lighting BIT DEFAULT FALSE);
CREATE TABLE t_voluntary_groups (vgr_key INTEGER PRIMARY KEY, vgr_cpo_id INT NOT NULL, vgr_address VARCHAR(100),
	vgr_phone VARCHAR(30), vgr_specialisation VARCHAR(100), vgr_members INT, vgr_registered BIT DEFAULT TRUE);
CREATE TABLE t_motorvehicles (mvh_key INTEGER PRIMARY KEY, mvh_cpo_id INT NOT NULL, mvh_plate VARCHAR(10) NOT NULL,
	mvh_model VARCHAR(50), mvh_fuel INT, mvh_seats SMALLINT, mvh_payload DOUBLE, mvh_four_wheel_drive BIT DEFAULT FALSE,
	mvh_registration_date DATETIME);
CREATE TABLE t_motorcycles (mcy_key INTEGER PRIMARY KEY, mcy_cpo_id INT NOT NULL, mcy_plate VARCHAR(10),
	mcy_model VARCHAR(50), mcy_displacement SMALLINT);
CREATE TABLE t_trailer_cars (trl_key INTEGER PRIMARY KEY, trl_cpo_id INT NOT NULL, trl_plate VARCHAR(10),
	trl_type VARCHAR(50), trl_payload DOUBLE);
CREATE TABLE t_machines (mch_key INTEGER PRIMARY KEY, mch_cpo_id INT NOT NULL, mch_type VARCHAR(50),
	mch_model VARCHAR(50), mch_power DOUBLE);
CREATE TABLE t_farm_machines (fmc_key INTEGER PRIMARY KEY, fmc_cpo_id INT NOT NULL, fmc_type VARCHAR(50),
	fmc_model VARCHAR(50), fmc_power DOUBLE);
CREATE TABLE t_materials (mat_key INTEGER PRIMARY KEY, mat_cpo_id INT NOT NULL, mat_location_id INT,
	mat_description VARCHAR(255) NOT NULL, mat_quantity INT, mat_unit VARCHAR(20));
CREATE TABLE t_equipments (eqp_key INTEGER PRIMARY KEY, eqp_cpo_id INT NOT NULL, eqp_location_id INT,
	eqp_description VARCHAR(255) NOT NULL, eqp_quantity INT, eqp_working BIT DEFAULT TRUE);
CREATE TABLE t_radio_links (rlk_key INTEGER PRIMARY KEY, rlk_cpo_id INT NOT NULL, rlk_location_id INT,
	rlk_call_sign VARCHAR(20), rlk_frequency DOUBLE, rlk_channel SMALLINT);
CREATE TABLE t_radio_equipments (req_key INTEGER PRIMARY KEY, req_cpo_id INT NOT NULL, req_location_id INT,
	req_model VARCHAR(50), req_serial_number VARCHAR(30), req_portable BIT DEFAULT FALSE);
CREATE TABLE t_mobile_phones (mph_key INTEGER PRIMARY KEY, mph_cpo_id INT NOT NULL, mph_location_id INT,
	mph_number VARCHAR(30), mph_operator VARCHAR(50));

-- Views

CREATE VIEW join_materials AS SELECT d.*, o.cpo_key, o.cpo_cpc_id, o.cpo_name
	FROM t_materials AS d INNER JOIN t_civil_protection_objects AS o ON o.cpo_key = d.mat_cpo_id;
CREATE VIEW join_equipments AS SELECT d.*, o.cpo_key, o.cpo_cpc_id, o.cpo_name
	FROM t_equipments AS d INNER JOIN t_civil_protection_objects AS o ON o.cpo_key = d.eqp_cpo_id;
CREATE VIEW join_radio_links AS SELECT d.*, o.cpo_key, o.cpo_cpc_id, o.cpo_name
	FROM t_radio_links AS d INNER JOIN t_civil_protection_objects AS o ON o.cpo_key = d.rlk_cpo_id;
CREATE VIEW join_radio_equipments AS SELECT d.*, o.cpo_key, o.cpo_cpc_id, o.cpo_name
	FROM t_radio_equipments AS d INNER JOIN t_civil_protection_objects AS o ON o.cpo_key = d.req_cpo_id;
CREATE VIEW join_mobile_phones AS SELECT d.*, o.cpo_key, o.cpo_cpc_id, o.cpo_name
	FROM t_mobile_phones AS d INNER JOIN t_civil_protection_objects AS o ON o.cpo_key = d.mph_cpo_id;
CREATE VIEW join_irole_extra AS SELECT j.*, r.rls_cpc_id, r.rls_name, r.rls_order, o.cpo_name, i.ind_name, i.ind_lastname
	FROM j_individuals_roles AS j
	INNER JOIN sys_roles AS r ON r.rls_key = j.jir_rls_id
	INNER JOIN t_civil_protection_objects AS o ON o.cpo_key = j.jir_cpo_id
	INNER JOIN t_individuals AS i ON i.ind_key = j.jir_ind_id;
CREATE VIEW join_irole_search AS SELECT j.*, i.*, r.rls_name, v.ivs_mnc_id
	FROM j_individuals_roles AS j
	INNER JOIN t_individuals AS i ON i.ind_key = j.jir_ind_id
	INNER JOIN sys_roles AS r ON r.rls_key = j.jir_rls_id
	INNER JOIN j_individual_visibility AS v ON v.ivs_ind_id = i.ind_key;

-- Reference data

INSERT INTO sys_municipalities (mnc_key, mnc_name) VALUES (1, 'Castelnuovo');
INSERT INTO sys_municipalities (mnc_key, mnc_name) VALUES (2, 'Montebello');
INSERT INTO sys_municipalities (mnc_key, mnc_name) VALUES (3, 'Villanova');

-- The support functions of a municipal emergency plan ("metodo Augustus")
INSERT INTO sys_support_functions (spf_key, spf_name) VALUES (1, 'Technical and scientific planning');
INSERT INTO sys_support_functions (spf_key, spf_name) VALUES (2, 'Health, social and veterinary assistance');
INSERT INTO sys_support_functions (spf_key, spf_name) VALUES (3, 'Mass media and information');
INSERT INTO sys_support_functions (spf_key, spf_name) VALUES (4, 'Volunteers');
INSERT INTO sys_support_functions (spf_key, spf_name) VALUES (5, 'Materials and means');
INSERT INTO sys_support_functions (spf_key, spf_name) VALUES (6, 'Transport, traffic and roads');
INSERT INTO sys_support_functions (spf_key, spf_name) VALUES (7, 'Telecommunications');
INSERT INTO sys_support_functions (spf_key, spf_name) VALUES (8, 'Essential services');
INSERT INTO sys_support_functions (spf_key, spf_name) VALUES (9, 'Census of damage to people and property');
INSERT INTO sys_support_functions (spf_key, spf_name) VALUES (10, 'Operational structures, search and rescue');
INSERT INTO sys_support_functions (spf_key, spf_name) VALUES (11, 'Local authorities');
INSERT INTO sys_support_functions (spf_key, spf_name) VALUES (12, 'Hazardous materials');
INSERT INTO sys_support_functions (spf_key, spf_name) VALUES (13, 'Logistics of evacuees and assistance to the population');
INSERT INTO sys_support_functions (spf_key, spf_name) VALUES (14, 'Coordination of the operations centres');

-- Class tree: parents before children in key order; cpc_parent_id 0 is a top node
INSERT INTO sys_civil_protection_classes (cpc_key, cpc_parent_id, cpc_name, cpc_details_table, cpc_details_prefix, cpc_contains_objects, cpc_child_object, cpc_is_leaf, cpc_enabled, cpc_cardinality, cpc_menu_order, cpc_display_columns) VALUES
	(1, 0, 'Health facilities', NULL, '', FALSE, FALSE, FALSE, TRUE, 0, 1, NULL),
	(2, 1, 'Hospitals', 't_hospitals', 'hsp', FALSE, FALSE, TRUE, TRUE, 0, 1, 'cpo_name hsp_address hsp_phone hsp_beds hsp_emergency_room'),
	(3, 1, 'Outpatient departments', 't_outpatient_departments', 'opd', FALSE, FALSE, TRUE, TRUE, 0, 2, 'cpo_name opd_address opd_phone opd_opening_hours'),
	(4, 1, 'Nursing homes', 't_nursing_homes', 'nrh', FALSE, FALSE, TRUE, TRUE, 0, 3, 'cpo_name nrh_address nrh_phone nrh_guests'),
	(5, 1, 'Veterinary clinics', 't_veterinary_clinics', 'vet', FALSE, FALSE, TRUE, TRUE, 0, 4, 'cpo_name vet_address vet_phone'),
	(6, 0, 'Public buildings', NULL, '', FALSE, FALSE, FALSE, TRUE, 0, 2, NULL),
	(7, 6, 'Schools', 't_schools', 'sch', TRUE, FALSE, TRUE, TRUE, 0, 1, 'cpo_name sch_school_level sch_address sch_pupils'),
	(8, 6, 'Institutions', 't_institutions', 'ins', FALSE, FALSE, TRUE, TRUE, 0, 2, 'cpo_name ins_address ins_phone ins_email'),
	(9, 6, 'Sport facilities', 't_sport_facilities', 'spo', FALSE, FALSE, TRUE, TRUE, 0, 3, 'cpo_name spo_address spo_covered_area spo_open_area'),
	(10, 0, 'Businesses', NULL, '', FALSE, FALSE, FALSE, TRUE, 0, 3, NULL),
	(11, 10, 'Craft and industrial businesses', 't_craft_industrial_businesses', 'cib', FALSE, FALSE, TRUE, TRUE, 0, 1, 'cpo_name cib_activity cib_address cib_hazardous_substances'),
	(12, 10, 'Farming businesses', 't_farming_businesses', 'frm', FALSE, FALSE, TRUE, TRUE, 0, 2, 'cpo_name frm_address frm_hectares frm_livestock'),
	(13, 10, 'Service companies', 't_service_companies', 'svc', FALSE, FALSE, TRUE, TRUE, 0, 3, 'cpo_name svc_service svc_emergency_phone'),
	(14, 10, 'Hotels and restaurants', 't_hotels_restaurants', 'hot', FALSE, FALSE, TRUE, TRUE, 0, 4, 'cpo_name hot_address hot_beds hot_seats'),
	(15, 0, 'Areas', NULL, '', FALSE, FALSE, FALSE, TRUE, 0, 4, NULL),
	(16, 15, 'Emergency areas', 't_emergency_areas', 'ema', FALSE, FALSE, TRUE, TRUE, 0, 1, 'cpo_name ema_area_type ema_address ema_capacity'),
	(17, 15, 'Helicopter landing areas', 't_helicopter_landing_areas', 'hla', FALSE, FALSE, TRUE, TRUE, 0, 2, 'cpo_name hla_address hla_surface_type hla_night_lighting'),
	(18, 0, 'Civil protection structures', NULL, '', FALSE, FALSE, FALSE, TRUE, 0, 5, NULL),
	(19, 18, 'Intermunicipal operations centre', NULL, 'ioc', TRUE, FALSE, TRUE, TRUE, 1, 1, NULL),
	(20, 18, 'Voluntary groups', 't_voluntary_groups', 'vgr', TRUE, FALSE, TRUE, TRUE, 0, 2, 'cpo_name vgr_specialisation vgr_phone vgr_members'),
	(21, 18, 'Depots', NULL, 'dep', TRUE, FALSE, TRUE, TRUE, 0, 3, NULL),
	(22, 0, 'Vehicles and machines', NULL, '', FALSE, FALSE, FALSE, TRUE, 0, 6, NULL),
	(23, 22, 'Motor vehicles', 't_motorvehicles', 'mvh', FALSE, FALSE, TRUE, TRUE, 0, 1, 'cpo_name mvh_plate mvh_model mvh_fuel mvh_seats'),
	(24, 22, 'Motorcycles', 't_motorcycles', 'mcy', FALSE, FALSE, TRUE, TRUE, 0, 2, 'cpo_name mcy_plate mcy_model'),
	(25, 22, 'Trailers', 't_trailer_cars', 'trl', FALSE, FALSE, TRUE, TRUE, 0, 3, 'cpo_name trl_plate trl_type trl_payload'),
	(26, 22, 'Machines', 't_machines', 'mch', FALSE, FALSE, TRUE, TRUE, 0, 4, 'cpo_name mch_type mch_model mch_power'),
	(27, 22, 'Farm machines', 't_farm_machines', 'fmc', FALSE, FALSE, TRUE, TRUE, 0, 5, 'cpo_name fmc_type fmc_model fmc_power'),
	(28, 0, 'Resources', NULL, '', FALSE, FALSE, FALSE, TRUE, 0, 7, NULL),
	(29, 28, 'Materials', 't_materials', 'mat', FALSE, TRUE, TRUE, TRUE, 0, 1, 'cpo_name mat_description mat_quantity mat_unit mat_location_id'),
	(30, 28, 'Equipment', 't_equipments', 'eqp', FALSE, TRUE, TRUE, TRUE, 0, 2, 'cpo_name eqp_description eqp_quantity eqp_working eqp_location_id'),
	(31, 28, 'Radio links', 't_radio_links', 'rlk', FALSE, TRUE, TRUE, TRUE, 0, 3, 'cpo_name rlk_call_sign rlk_frequency rlk_location_id'),
	(32, 28, 'Radio equipment', 't_radio_equipments', 'req', FALSE, TRUE, TRUE, TRUE, 0, 4, 'cpo_name req_model req_portable req_location_id'),
	(33, 28, 'Mobile phones', 't_mobile_phones', 'mph', FALSE, TRUE, TRUE, TRUE, 0, 5, 'cpo_name mph_number mph_operator mph_location_id');

-- Classes that each support function works with
INSERT INTO j_classes_functions (jcf_cpc_id, jcf_spf_id) VALUES
	(2, 2), (3, 2), (4, 2), (5, 2), (12, 2),
	(16, 1), (17, 1), (11, 1),
	(8, 3),
	(20, 4),
	(21, 5), (23, 5), (24, 5), (25, 5), (26, 5), (27, 5), (29, 5), (30, 5),
	(17, 6), (23, 6), (24, 6), (25, 6),
	(31, 7), (32, 7), (33, 7),
	(13, 8),
	(7, 9), (8, 9), (11, 9), (12, 9),
	(17, 10), (20, 10), (2, 10),
	(8, 11),
	(11, 12), (13, 12),
	(7, 13), (9, 13), (14, 13), (16, 13), (4, 13),
	(19, 14);

-- Roles per class; rls_cardinality 0 is no limit
INSERT INTO sys_roles (rls_key, rls_cpc_id, rls_name, rls_cardinality, rls_order) VALUES
	(1, 2, 'Medical director', 1, 1),
	(2, 2, 'Emergency contact', 0, 2),
	(3, 7, 'Head teacher', 1, 1),
	(4, 7, 'Safety officer', 0, 2),
	(5, 8, 'Contact person', 0, 1),
	(6, 16, 'Area manager', 0, 1),
	(7, 19, 'Coordinator', 1, 1),
	(8, 19, 'Support function manager', 0, 2),
	(9, 20, 'President', 1, 1),
	(10, 20, 'Operational contact', 0, 2),
	(11, 21, 'Depot keeper', 1, 1),
	(12, 23, 'Driver', 0, 1);

INSERT INTO sys_hospital_wards (hwr_key, hwr_name) VALUES
	(1, 'Emergency department'), (2, 'General medicine'), (3, 'General surgery'), (4, 'Orthopaedics'),
	(5, 'Paediatrics'), (6, 'Obstetrics and gynaecology'), (7, 'Intensive care'), (8, 'Cardiology'),
	(9, 'Burns unit');

INSERT INTO sys_specialistic_outpatient_depts (ssd_key, ssd_speciality) VALUES
	(1, 'Cardiology'), (2, 'Dermatology'), (3, 'Ophthalmology'), (4, 'Otolaryngology'), (5, 'Orthopaedics'),
	(6, 'Radiology'), (7, 'Physiotherapy'), (8, 'Dentistry'), (9, 'Neurology');

-- Columns edited with a drop-down of titles; the stored value is an INT
INSERT INTO sys_selection_values (ssv_column, ssv_value, ssv_title) VALUES
	('sch_school_level', 1, 'Nursery school'), ('sch_school_level', 2, 'Primary school'),
	('sch_school_level', 3, 'Lower secondary school'), ('sch_school_level', 4, 'Upper secondary school'),
	('ema_area_type', 1, 'Waiting area'), ('ema_area_type', 2, 'Shelter area'), ('ema_area_type', 3, 'Staging area for rescuers'),
	('hla_surface_type', 1, 'Grass'), ('hla_surface_type', 2, 'Asphalt'), ('hla_surface_type', 3, 'Concrete'),
	('hla_surface_type', 4, 'Gravel'),
	('mvh_fuel', 1, 'Petrol'), ('mvh_fuel', 2, 'Diesel'), ('mvh_fuel', 3, 'LPG'), ('mvh_fuel', 4, 'Methane'),
	('mvh_fuel', 5, 'Electric');

-- Fields searched per leaf class; a *_location_id field is searched as the container's name
INSERT INTO sys_searchable_fields (ssf_cpc_id, ssf_field) VALUES
	(2, 'cpo_name'), (2, 'cpo_notes'), (2, 'hsp_address'),
	(3, 'cpo_name'), (3, 'cpo_notes'), (3, 'opd_address'),
	(4, 'cpo_name'), (4, 'cpo_notes'), (4, 'nrh_address'),
	(5, 'cpo_name'), (5, 'cpo_notes'), (5, 'vet_address'),
	(7, 'cpo_name'), (7, 'cpo_notes'), (7, 'sch_address'),
	(8, 'cpo_name'), (8, 'cpo_notes'), (8, 'ins_address'), (8, 'ins_email'),
	(9, 'cpo_name'), (9, 'cpo_notes'), (9, 'spo_address'),
	(11, 'cpo_name'), (11, 'cpo_notes'), (11, 'cib_address'), (11, 'cib_activity'),
	(12, 'cpo_name'), (12, 'cpo_notes'), (12, 'frm_address'),
	(13, 'cpo_name'), (13, 'cpo_notes'), (13, 'svc_address'), (13, 'svc_service'),
	(14, 'cpo_name'), (14, 'cpo_notes'), (14, 'hot_address'),
	(16, 'cpo_name'), (16, 'cpo_notes'), (16, 'ema_address'),
	(17, 'cpo_name'), (17, 'cpo_notes'), (17, 'hla_address'),
	(19, 'cpo_name'), (19, 'cpo_notes'),
	(20, 'cpo_name'), (20, 'cpo_notes'), (20, 'vgr_address'), (20, 'vgr_specialisation'),
	(21, 'cpo_name'), (21, 'cpo_notes'),
	(23, 'cpo_name'), (23, 'cpo_notes'), (23, 'mvh_plate'), (23, 'mvh_model'),
	(24, 'cpo_name'), (24, 'cpo_notes'), (24, 'mcy_plate'), (24, 'mcy_model'),
	(25, 'cpo_name'), (25, 'cpo_notes'), (25, 'trl_plate'),
	(26, 'cpo_name'), (26, 'cpo_notes'), (26, 'mch_type'), (26, 'mch_model'),
	(27, 'cpo_name'), (27, 'cpo_notes'), (27, 'fmc_type'), (27, 'fmc_model'),
	(29, 'cpo_name'), (29, 'cpo_notes'), (29, 'mat_description'), (29, 'mat_location_id'),
	(30, 'cpo_name'), (30, 'cpo_notes'), (30, 'eqp_description'), (30, 'eqp_location_id'),
	(31, 'cpo_name'), (31, 'cpo_notes'), (31, 'rlk_call_sign'), (31, 'rlk_location_id'),
	(32, 'cpo_name'), (32, 'cpo_notes'), (32, 'req_model'), (32, 'req_serial_number'), (32, 'req_location_id'),
	(33, 'cpo_name'), (33, 'cpo_notes'), (33, 'mph_number'), (33, 'mph_location_id');

-- Editor sizes overriding the ones from the column length (width in text-box heights, height in lines)
INSERT INTO sys_control_size (csz_name, csz_width, csz_height) VALUES
	('cpo_name', 22, 0),
	('mat_description', 25, 2),
	('eqp_description', 25, 2),
	('vgr_specialisation', 19, 2);

INSERT INTO sys_config (cfg_name, cfg_value) VALUES
	('SplashTimeMs', '2000'),
	('DefaultDisplayColumns', 'cpo_name cpo_notes'),
	('ActiveClassColor', '#000000'),
	('InactiveClassColor', '#A0A0A0'),
	('MandatoryPropertyBackgroundColor', '#FFFFE0');

-- Strings (sys_outputs) last: further rows are appended after this section

INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('AppTitle', 'CivilProt');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('SplashText', 'Municipal civil protection plan');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('MunicipalityCB', 'Municipality:');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('FunctionCB', 'Support function:');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('Search', 'Search:');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('AllMunicipalities', 'All municipalities');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('AllFunctions', 'All functions');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ErrorTitle', 'Error');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('LoadingMsg', 'Loading...');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ObjectDetailsDlg', 'Object');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('RoleDetailsDlg', 'Individual');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('NewIndividualDlg', 'New individual');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('TabMain', 'Properties');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('TabRoles', 'Roles');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('TabContent', 'Content');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('TabLocation', 'Location');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ObjGo', 'Open');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('NoContentResult', 'This object contains no other objects.');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ContentName', 'Name');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ContentDescription', 'Description');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('Role', 'Role');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('Object', 'Object');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('Delete', 'Delete');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('Details', 'Details');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('Edit', 'Edit');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('Select', 'Select...');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('SelectAll', 'Select all');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('Municipality', 'Municipalities');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('NoMunicipalitySelected', 'Please select at least one municipality.');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('PropertyLocation', 'Location');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('PropertyWards', 'Wards');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('PropertyDepts', 'Specialities');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('HospitalWardName', 'Ward');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('HospitalWardBeds', 'Beds');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('RoleIndividualName', 'Name');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ObjectNameNew', 'New object');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ObjectCountLimit', 'No further object of the class "{0}" can be added.');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('LocationNotSpecified', 'Please select where the object is located.');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('PleaseDeleteChilds', 'Please delete the objects contained in this one first.');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('SureDelete', 'Do you really want to delete "{0}"?');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('DeletionTitle', 'Delete');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('IntegerExpected', '"{0}": a whole number is expected.');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('NumberExpected', '"{0}": a number is expected.');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ValueExpected', '"{0}": a value is required.');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('SelectedExpected', '"{0}": please select a value.');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('PDFDlgFilter', 'PDF files (*.pdf)|*.pdf');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('Exporting', 'Exporting {0}...');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('SearchingDlg', 'Search');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('SearchingIn', 'Searching in {0}...');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('SearchFound', 'Found');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('SearchInIndividuals', 'Individuals');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('SearchInRoles', 'Roles');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('cpo_name', 'Name');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('cpo_notes', 'Notes');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('cpc_name', 'Class');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('container_name', 'Location');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ind_name', 'First name');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ind_lastname', 'Last name');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ind_email', 'E-mail');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ind_home_phone', 'Home phone');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ind_work_phone', 'Work phone');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ind_cellphone', 'Mobile phone');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ind_work_cellphone', 'Work mobile phone');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('jir_cellphone', 'Mobile phone in the role');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('jir_email', 'E-mail in the role');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('jir_phone', 'Phone in the role');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('jir_fax', 'Fax in the role');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('hsp_address', 'Address');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('hsp_phone', 'Phone');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('hsp_beds', 'Beds');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('hsp_emergency_room', 'Emergency room');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('hsp_helipad', 'Helipad');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('opd_address', 'Address');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('opd_phone', 'Phone');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('opd_opening_hours', 'Opening hours');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('nrh_address', 'Address');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('nrh_phone', 'Phone');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('nrh_guests', 'Guests');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('nrh_non_self_sufficient', 'Non-self-sufficient guests');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('vet_address', 'Address');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('vet_phone', 'Phone');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('vet_large_animals', 'Large animals');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('sch_address', 'Address');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('sch_phone', 'Phone');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('sch_school_level', 'School level');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('sch_pupils', 'Pupils');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('sch_staff', 'Staff');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('sch_gym', 'Gymnasium');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('sch_seismic_check', 'Seismic check');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ins_address', 'Address');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ins_phone', 'Phone');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ins_fax', 'Fax');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ins_email', 'E-mail');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('spo_address', 'Address');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('spo_covered_area', 'Covered area (m²)');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('spo_open_area', 'Open area (m²)');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('spo_changing_rooms', 'Changing rooms');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('cib_address', 'Address');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('cib_phone', 'Phone');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('cib_activity', 'Activity');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('cib_employees', 'Employees');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('cib_hazardous_substances', 'Hazardous substances');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('frm_address', 'Address');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('frm_phone', 'Phone');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('frm_hectares', 'Hectares');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('frm_livestock', 'Livestock');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('svc_address', 'Address');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('svc_phone', 'Phone');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('svc_service', 'Service');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('svc_emergency_phone', 'Emergency phone');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('hot_address', 'Address');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('hot_phone', 'Phone');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('hot_beds', 'Beds');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('hot_seats', 'Seats');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('hot_stars', 'Stars');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ema_address', 'Address');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ema_area_type', 'Type of area');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ema_surface', 'Surface (m²)');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ema_capacity', 'Capacity (people)');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ema_water', 'Water supply');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ema_power', 'Power supply');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ema_latitude', 'Latitude');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ema_longitude', 'Longitude');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('hla_address', 'Address');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('hla_surface_type', 'Surface');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('hla_latitude', 'Latitude');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('hla_longitude', 'Longitude');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('hla_night_lighting', 'Night lighting');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('vgr_address', 'Address');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('vgr_phone', 'Phone');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('vgr_specialisation', 'Specialisation');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('vgr_members', 'Members');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('vgr_registered', 'Registered');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mvh_plate', 'Number plate');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mvh_model', 'Model');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mvh_fuel', 'Fuel');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mvh_seats', 'Seats');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mvh_payload', 'Payload (t)');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mvh_four_wheel_drive', 'Four-wheel drive');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mvh_registration_date', 'Registration date');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mcy_plate', 'Number plate');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mcy_model', 'Model');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mcy_displacement', 'Displacement (cc)');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('trl_plate', 'Number plate');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('trl_type', 'Type');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('trl_payload', 'Payload (t)');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mch_type', 'Type');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mch_model', 'Model');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mch_power', 'Power (kW)');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('fmc_type', 'Type');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('fmc_model', 'Model');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('fmc_power', 'Power (kW)');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mat_description', 'Description');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mat_quantity', 'Quantity');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mat_unit', 'Unit');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('eqp_description', 'Description');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('eqp_quantity', 'Quantity');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('eqp_working', 'Working');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('rlk_call_sign', 'Call sign');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('rlk_frequency', 'Frequency (MHz)');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('rlk_channel', 'Channel');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('req_model', 'Model');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('req_serial_number', 'Serial number');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('req_portable', 'Portable');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mph_number', 'Number');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('mph_operator', 'Operator');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('HospitalWardDlg', 'Hospital ward');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ClassSelectionDlg', 'New object');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('SelectClass', 'Class of the new object:');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ObjectSelectionDlg', 'Select location');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('NoObjectSelected', 'Please select an object.');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('NoContainerSelected', 'Please select an object that can hold others (a school, a voluntary group, a depot or the operations centre).');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('EditPasswordDlg', 'Edit password');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('EnterEditPassword', 'Enter the password that allows changes:');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('WrongPassword', 'Wrong password: the data cannot be changed.');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('MenuFile', 'File');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('MenuNewObject', 'New object...');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('MenuReport', 'Report of all objects (PDF)...');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('MenuExit', 'Exit');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('ReportDlg', 'Report');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('SearchColName', 'Name');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('SearchColInfo', 'Class / roles');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('SearchColNotes', 'Notes');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('SearchObjects', 'Objects found: {0}');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('SearchIndividuals', 'Individuals found: {0}');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('SearchRoles', 'Roles found: {0}');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('RoleEditDlg', 'Role');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('NewRoleDlg', 'New role');
INSERT INTO sys_outputs (sou_name, sou_output) VALUES ('NewIndividual', 'New');

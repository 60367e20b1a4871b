-- Schema of the POS database that cry_manage reads and writes (MariaDB), with the rows a new
-- install needs: the default account 999 with an empty password, the restaurant's business-day
-- start time and the six report categories in the three report languages.
SET NAMES utf8mb4;

CREATE TABLE employee_class (
  employee_class_id INT NOT NULL PRIMARY KEY,
  employee_class_name VARCHAR(50) NOT NULL DEFAULT '',
  report_view INT NOT NULL DEFAULT 0,
  report_edit BIT(1) NOT NULL DEFAULT b'0',
  delete_check BIT(1) NOT NULL DEFAULT b'0'
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE employee (
  employee_id INT NOT NULL PRIMARY KEY,
  employee_last_name VARCHAR(50) NOT NULL DEFAULT '',
  password_id VARCHAR(50) NOT NULL DEFAULT '',
  employee_class INT NOT NULL,
  is_in_traning BIT(1) NOT NULL DEFAULT b'0'
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE macros (
  macros_name VARCHAR(50) NOT NULL PRIMARY KEY,
  macros_value VARCHAR(255) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE restaurant (
  restaurant_id INT NOT NULL PRIMARY KEY,
  restaurant_name VARCHAR(100) NOT NULL DEFAULT '',
  start_time TIME NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE report_class (
  report_class_id INT NOT NULL PRIMARY KEY,
  report_class_name VARCHAR(50) NOT NULL
) DEFAULT CHARSET=utf8mb4;
CREATE TABLE report_class_1 LIKE report_class;
CREATE TABLE report_class_2 LIKE report_class;

CREATE TABLE report (
  report_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  report_name VARCHAR(100) NOT NULL,
  report_class_id INT NOT NULL,
  is_date_range BIT(1) NOT NULL DEFAULT b'0',
  is_rvc_range BIT(1) NOT NULL DEFAULT b'0',
  is_number_range BIT(1) NOT NULL DEFAULT b'0',
  number_range_type INT NOT NULL DEFAULT -1,
  template_filename VARCHAR(255) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;
CREATE TABLE report_1 LIKE report;
CREATE TABLE report_2 LIKE report;

CREATE TABLE periods (
  period_id INT NOT NULL PRIMARY KEY,
  period_name VARCHAR(50) NOT NULL,
  start_time TIME NOT NULL,
  end_time TIME NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE major_group (
  major_group_id INT NOT NULL PRIMARY KEY,
  major_group_name VARCHAR(50) NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE family_group (
  family_group_id INT NOT NULL PRIMARY KEY,
  family_group_name VARCHAR(50) NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE menu_item (
  item_id INT NOT NULL PRIMARY KEY,
  item_name1 VARCHAR(100) NOT NULL,
  item_name2 VARCHAR(100) NOT NULL DEFAULT '',
  major_group INT,
  family_group INT
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE descriptors_menu_item_slu (
  dmi_slu_id INT NOT NULL PRIMARY KEY,
  dmi_slu_name VARCHAR(50) NOT NULL
) DEFAULT CHARSET=utf8mb4;

-- One row per main group and sub-group (a sub-group is a descriptors_menu_item_slu row).
CREATE TABLE item_main_group (
  main_group_id INT NOT NULL,
  main_group_name VARCHAR(50) NOT NULL,
  second_group_id INT NOT NULL,
  PRIMARY KEY (main_group_id, second_group_id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE user_workstations (
  workstations_id INT NOT NULL PRIMARY KEY,
  pos_name VARCHAR(50) NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE rvc_center (
  rvc_center_id INT NOT NULL PRIMARY KEY,
  rvc_center_name VARCHAR(50) NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tables` (
  table_id INT NOT NULL PRIMARY KEY,
  table_name VARCHAR(50) NOT NULL,
  rvc_center_id INT NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE tender_media (
  tender_media_id INT NOT NULL PRIMARY KEY,
  tender_media_name VARCHAR(50) NOT NULL
) DEFAULT CHARSET=utf8mb4;

-- One row per check (split) of a closed order.
CREATE TABLE history_order_head (
  order_head_id INT NOT NULL,
  check_id INT NOT NULL DEFAULT 1,
  check_number INT NOT NULL,
  check_name VARCHAR(50) NOT NULL DEFAULT '',
  table_id INT NOT NULL,
  table_name VARCHAR(50) NOT NULL DEFAULT '',
  rvc_center_id INT NOT NULL,
  customer_num INT NOT NULL DEFAULT 0,
  customer_name VARCHAR(50) NOT NULL DEFAULT '',
  open_employee_id INT NOT NULL,
  open_employee_name VARCHAR(50) NOT NULL DEFAULT '',
  close_employee_id INT NOT NULL DEFAULT 0,
  close_employee_name VARCHAR(50) NOT NULL DEFAULT '',
  workstations_id INT NOT NULL DEFAULT 0,
  order_start_time DATETIME NOT NULL,
  order_end_time DATETIME NOT NULL,
  last_order_time DATETIME,
  print_count INT NOT NULL DEFAULT 0,
  business_date DATE,
  menu_item_amount DECIMAL(12,2) NOT NULL DEFAULT 0,
  service_amount DECIMAL(12,2) NOT NULL DEFAULT 0,
  discount_amount DECIMAL(12,2) NOT NULL DEFAULT 0,
  return_amount DECIMAL(12,2) NOT NULL DEFAULT 0,
  should_amount DECIMAL(12,2) NOT NULL DEFAULT 0,
  payment_amount DECIMAL(12,2) NOT NULL DEFAULT 0,
  actual_amount DECIMAL(12,2) NOT NULL DEFAULT 0,
  PRIMARY KEY (order_head_id, check_id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE history_order_detail (
  order_detail_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  order_head_id INT NOT NULL,
  check_id INT NOT NULL DEFAULT 1,
  menu_item_id INT NOT NULL,
  menu_item_name VARCHAR(100) NOT NULL DEFAULT '',
  unit VARCHAR(20) NOT NULL DEFAULT '',
  quantity DECIMAL(10,2) NOT NULL DEFAULT 1,
  price DECIMAL(12,2) NOT NULL DEFAULT 0,
  actual_price DECIMAL(12,2) NOT NULL DEFAULT 0,
  pos_name VARCHAR(50) NOT NULL DEFAULT '',
  order_time DATETIME,
  order_employee_id INT NOT NULL DEFAULT 0,
  order_employee_name VARCHAR(50) NOT NULL DEFAULT '',
  is_return_item BIT(1) NOT NULL DEFAULT b'0',
  return_reason VARCHAR(100) NOT NULL DEFAULT '',
  return_time DATETIME,
  authorize_employee_id INT NOT NULL DEFAULT 0,
  authorize_employee_name VARCHAR(50) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE payment (
  payment_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  order_head_id INT NOT NULL,
  check_id INT NOT NULL DEFAULT 1,
  rvc_center_id INT NOT NULL,
  workstations_id INT NOT NULL DEFAULT 0,
  tender_media_id INT NOT NULL,
  total DECIMAL(12,2) NOT NULL,
  payment_time DATETIME NOT NULL,
  employee_id INT NOT NULL DEFAULT 0,
  employee_name VARCHAR(50) NOT NULL DEFAULT '',
  remark VARCHAR(100) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- Day-end totals, one row per business day (and revenue centre).
CREATE TABLE history_day_end (
  `day` DATE NOT NULL,
  rvc_center_id INT NOT NULL DEFAULT 0,
  actual_amount DECIMAL(12,2) NOT NULL DEFAULT 0,
  customer_num INT NOT NULL DEFAULT 0,
  table_num INT NOT NULL DEFAULT 0,
  discount_amount DECIMAL(12,2) NOT NULL DEFAULT 0,
  service_amount DECIMAL(12,2) NOT NULL DEFAULT 0,
  tax_amount DECIMAL(12,2)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE history_major_group (
  `day` DATE NOT NULL,
  major_group_id INT NOT NULL,
  amount DECIMAL(12,2) NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

-- payment_id is the tender_media_id of the day's payments.
CREATE TABLE history_payment (
  `day` DATE NOT NULL,
  payment_id INT NOT NULL,
  amount DECIMAL(12,2) NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE history_time_clock (
  employee_id INT NOT NULL,
  clock_date DATETIME NOT NULL
) DEFAULT CHARSET=utf8mb4;

INSERT INTO employee_class VALUES (1, '管理员', 1, b'1', b'1');
INSERT INTO employee VALUES (999, '管理员', '', 1, b'0');
INSERT INTO restaurant VALUES (1, '', '06:00:00');
INSERT INTO report_class VALUES (1, '销售'), (2, '账单'), (3, '员工'), (4, '菜品'), (5, '时间段'), (6, '其他');
INSERT INTO report_class_1 VALUES (1, 'Sales'), (2, 'Bills'), (3, 'Staff'), (4, 'Dishes'), (5, 'Periods'), (6, 'Other');
INSERT INTO report_class_2 VALUES (1, '銷售'), (2, '賬單'), (3, '員工'), (4, '菜品'), (5, '時間段'), (6, '其他');

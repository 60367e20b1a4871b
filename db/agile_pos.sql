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

-- The reports of the bill search dialog's second tab. Each takes the window [s, e) on
-- order_end_time (payment_time for payments), the revenue-centre range, and for some a second
-- id range. Returned items (is_return_item) count in the returns, never in sales.
DELIMITER //

-- One row per tender: id, name, total, percentage of all payments taken by the cashiers in
-- [emp1, emp2]; every tender is listed so that the per-day calls return the same rows in the same order.
CREATE PROCEDURE pay_style(IN s DATETIME, IN e DATETIME, IN rvc1 INT, IN rvc2 INT, IN emp1 INT, IN emp2 INT)
BEGIN
  SELECT tm.tender_media_id AS id, tm.tender_media_name AS name, IFNULL(p.total, 0) AS total,
    IFNULL(ROUND(p.total * 100 / (SELECT SUM(total) FROM payment WHERE payment_time >= s AND payment_time < e
      AND rvc_center_id BETWEEN rvc1 AND rvc2 AND employee_id BETWEEN emp1 AND emp2), 2), 0) AS percentage
  FROM tender_media tm
  LEFT JOIN (SELECT tender_media_id, SUM(total) AS total FROM payment WHERE payment_time >= s AND payment_time < e
    AND rvc_center_id BETWEEN rvc1 AND rvc2 AND employee_id BETWEEN emp1 AND emp2 GROUP BY tender_media_id) p ON p.tender_media_id = tm.tender_media_id
  ORDER BY tm.tender_media_id;
END //

-- Sold (not returned) items of the bills in the window, summed per major (family) group.
CREATE PROCEDURE group_analysis(IN s DATETIME, IN e DATETIME, IN rvc1 INT, IN rvc2 INT, IN by_family INT)
BEGIN
  CREATE TEMPORARY TABLE grouped AS
    SELECT IF(by_family, m.family_group, m.major_group) AS id, SUM(d.quantity) AS qty, SUM(d.actual_price) AS amount
    FROM history_order_detail d JOIN history_order_head h ON h.order_head_id = d.order_head_id AND h.check_id = d.check_id
    JOIN menu_item m ON m.item_id = d.menu_item_id
    WHERE h.order_end_time >= s AND h.order_end_time < e AND h.rvc_center_id BETWEEN rvc1 AND rvc2 AND d.is_return_item = 0
      AND IF(by_family, m.family_group, m.major_group) IS NOT NULL
    GROUP BY 1;
  SELECT g.id AS 'ID', g.name AS '名称', IFNULL(t.qty, 0) AS '数量', IFNULL(ROUND(t.qty * 100 / (SELECT SUM(qty) FROM grouped), 2), 0) AS '数量百分比',
    IFNULL(t.amount, 0) AS '金额', IFNULL(ROUND(t.amount * 100 / (SELECT SUM(amount) FROM grouped), 2), 0) AS '金额百分比'
  FROM (SELECT major_group_id AS id, major_group_name AS name FROM major_group WHERE NOT by_family
    UNION ALL SELECT family_group_id, family_group_name FROM family_group WHERE by_family) g
  LEFT JOIN grouped t ON t.id = g.id
  ORDER BY g.id;
  DROP TEMPORARY TABLE grouped;
END //

-- One row per major group (family group): ID, 名称, 数量, quantity %, 金额, amount %.
CREATE PROCEDURE major_group_analysis(IN s DATETIME, IN e DATETIME, IN rvc1 INT, IN rvc2 INT)
BEGIN
  CALL group_analysis(s, e, rvc1, rvc2, 0);
END //

CREATE PROCEDURE family_group_analysis(IN s DATETIME, IN e DATETIME, IN rvc1 INT, IN rvc2 INT)
BEGIN
  CALL group_analysis(s, e, rvc1, rvc2, 1);
END //

-- Item id, name, unit, price, quantity, quantity %, amount, amount % of the items item1..item2.
CREATE PROCEDURE item_sales(IN s DATETIME, IN e DATETIME, IN rvc1 INT, IN rvc2 INT, IN item1 INT, IN item2 INT)
BEGIN
  CREATE TEMPORARY TABLE sold AS
    SELECT d.menu_item_id AS id, d.menu_item_name AS name, d.unit, d.price, SUM(d.quantity) AS qty, SUM(d.actual_price) AS amount
    FROM history_order_detail d JOIN history_order_head h ON h.order_head_id = d.order_head_id AND h.check_id = d.check_id
    WHERE h.order_end_time >= s AND h.order_end_time < e AND h.rvc_center_id BETWEEN rvc1 AND rvc2
      AND d.is_return_item = 0 AND d.menu_item_id BETWEEN item1 AND item2
    GROUP BY d.menu_item_id, d.menu_item_name, d.unit, d.price;
  SELECT id, name, unit, price, qty, ROUND(qty * 100 / (SELECT SUM(qty) FROM sold), 2),
    amount, ROUND(amount * 100 / (SELECT SUM(amount) FROM sold), 2)
  FROM sold ORDER BY id;
  DROP TEMPORARY TABLE sold;
END //

-- One row: item sales, service, discounts, returned amount, amount due, amount received.
CREATE PROCEDURE sales_analysis(IN s DATETIME, IN e DATETIME, IN rvc1 INT, IN rvc2 INT)
BEGIN
  SELECT IFNULL(SUM(d.sold), 0), IFNULL(SUM(h.service_amount), 0), IFNULL(SUM(h.discount_amount), 0),
    IFNULL(SUM(d.returned), 0), IFNULL(SUM(h.should_amount), 0), IFNULL(SUM(h.actual_amount), 0)
  FROM history_order_head h
  LEFT JOIN (SELECT order_head_id, check_id, SUM(IF(is_return_item = 0, actual_price, 0)) AS sold,
      SUM(IF(is_return_item = 1, actual_price, 0)) AS returned
    FROM history_order_detail GROUP BY order_head_id, check_id) d ON d.order_head_id = h.order_head_id AND d.check_id = h.check_id
  WHERE h.order_end_time >= s AND h.order_end_time < e AND h.rvc_center_id BETWEEN rvc1 AND rvc2;
END //

-- Returned items ordered by the employees emp1..emp2.
CREATE PROCEDURE return_item_list(IN s DATETIME, IN e DATETIME, IN rvc1 INT, IN rvc2 INT, IN emp1 INT, IN emp2 INT)
BEGIN
  SELECT h.rvc_center_id, r.rvc_center_name, h.table_id, h.table_name, h.check_id, h.order_head_id,
    d.order_employee_id, d.order_employee_name, d.menu_item_id, d.menu_item_name, d.quantity, d.price, d.return_reason,
    d.authorize_employee_id, d.authorize_employee_name, d.order_time, d.return_time
  FROM history_order_detail d JOIN history_order_head h ON h.order_head_id = d.order_head_id AND h.check_id = d.check_id
  LEFT JOIN rvc_center r ON r.rvc_center_id = h.rvc_center_id
  WHERE h.order_end_time >= s AND h.order_end_time < e AND h.rvc_center_id BETWEEN rvc1 AND rvc2
    AND d.is_return_item = 1 AND d.order_employee_id BETWEEN emp1 AND emp2
  ORDER BY d.return_time;
END //

-- id, name, amount, customers, per customer, checks, per check, tables (orders), per table of the
-- bills grouped by period (by_period 1, on the time the bill closed) or by opening employee.
CREATE PROCEDURE bill_summary(IN s DATETIME, IN e DATETIME, IN rvc1 INT, IN rvc2 INT, IN id1 INT, IN id2 INT, IN by_period INT)
BEGIN
  CREATE TEMPORARY TABLE bills AS
    SELECT IF(by_period, p.period_id, h.open_employee_id) AS id, IF(by_period, p.period_name, h.open_employee_name) AS name,
      h.order_head_id, h.check_id, h.customer_num, h.actual_amount
    FROM history_order_head h LEFT JOIN periods p ON TIME(h.order_end_time) BETWEEN p.start_time AND p.end_time
    WHERE h.order_end_time >= s AND h.order_end_time < e AND h.rvc_center_id BETWEEN rvc1 AND rvc2;
  DELETE FROM bills WHERE id IS NULL OR id NOT BETWEEN id1 AND id2;
  SELECT b.id, b.name, b.amount, c.customers, ROUND(b.amount / NULLIF(c.customers, 0), 2), b.checks,
    ROUND(b.amount / b.checks, 2), b.tables, ROUND(b.amount / b.tables, 2)
  FROM (SELECT id, MAX(name) AS name, SUM(actual_amount) AS amount, COUNT(*) AS checks,
      COUNT(DISTINCT order_head_id) AS tables FROM bills GROUP BY id) b
  -- An order's customers are counted once, however many checks it is split into.
  JOIN (SELECT id, SUM(customer_num) AS customers FROM (SELECT id, order_head_id, MAX(customer_num) AS customer_num
      FROM bills GROUP BY id, order_head_id) o GROUP BY id) c ON c.id = b.id
  ORDER BY b.id;
  DROP TEMPORARY TABLE bills;
END //

CREATE PROCEDURE sales_periods(IN s DATETIME, IN e DATETIME, IN rvc1 INT, IN rvc2 INT, IN p1 INT, IN p2 INT)
BEGIN
  CALL bill_summary(s, e, rvc1, rvc2, p1, p2, 1);
END //

CREATE PROCEDURE employee_sales(IN s DATETIME, IN e DATETIME, IN rvc1 INT, IN rvc2 INT, IN emp1 INT, IN emp2 INT)
BEGIN
  CALL bill_summary(s, e, rvc1, rvc2, emp1, emp2, 0);
END //

-- id, name, price, unit, quantity, amount of the items ordered by the employees emp1..emp2.
CREATE PROCEDURE employee_item_sales(IN s DATETIME, IN e DATETIME, IN rvc1 INT, IN rvc2 INT, IN emp1 INT, IN emp2 INT)
BEGIN
  SELECT d.menu_item_id, d.menu_item_name, d.price, d.unit, SUM(d.quantity), SUM(d.actual_price)
  FROM history_order_detail d JOIN history_order_head h ON h.order_head_id = d.order_head_id AND h.check_id = d.check_id
  WHERE h.order_end_time >= s AND h.order_end_time < e AND h.rvc_center_id BETWEEN rvc1 AND rvc2
    AND d.is_return_item = 0 AND d.order_employee_id BETWEEN emp1 AND emp2
  GROUP BY d.menu_item_id, d.menu_item_name, d.price, d.unit
  ORDER BY d.menu_item_id;
END //

-- Payments taken at the workstations ws1..ws2: id, name, amount, percentage.
CREATE PROCEDURE cash_box_list(IN s DATETIME, IN e DATETIME, IN rvc1 INT, IN rvc2 INT, IN ws1 INT, IN ws2 INT)
BEGIN
  CREATE TEMPORARY TABLE box AS
    SELECT w.workstations_id AS id, w.pos_name AS name, SUM(p.total) AS amount
    FROM payment p JOIN user_workstations w ON w.workstations_id = p.workstations_id
    WHERE p.payment_time >= s AND p.payment_time < e AND p.rvc_center_id BETWEEN rvc1 AND rvc2
      AND p.workstations_id BETWEEN ws1 AND ws2
    GROUP BY w.workstations_id, w.pos_name;
  SELECT id, name, amount, ROUND(amount * 100 / (SELECT SUM(amount) FROM box), 2) FROM box ORDER BY id;
  DROP TEMPORARY TABLE box;
END //

DELIMITER ;

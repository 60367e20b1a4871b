-- Test sales: three orders (one split in two checks) over 2026-03-01 and 2026-03-02 in two
-- revenue centres, two tenders, two major and family groups, one returned item, two periods
-- and time-clock punches. Business days start at 06:00 (restaurant.start_time).
SET NAMES utf8mb4;
INSERT INTO employee_class VALUES (2, '服务员', 0, b'0', b'0'), (3, '经理', 1, b'0', b'0'), (4, '收银', -1, b'0', b'0');
INSERT INTO employee VALUES (101, '张三', '1', 3, b'0'), (102, '李四', '2', 2, b'0'), (103, '王五', '3', 1, b'1'), (104, '赵六', '4', 4, b'0');
INSERT INTO macros VALUES ('USE_SALE_TIME', '1');
INSERT INTO rvc_center VALUES (1, '大厅'), (2, '包房');
INSERT INTO tender_media VALUES (1, '现金'), (2, '银行卡');
INSERT INTO major_group VALUES (1, '热菜'), (2, '酒水');
INSERT INTO family_group VALUES (1, '川菜'), (2, '啤酒');
INSERT INTO menu_item VALUES (101, '宫保鸡丁', 'Kung Pao Chicken', 1, 1), (102, '鱼香肉丝', 'Yuxiang Pork', 1, 1),
  (201, '青岛啤酒', 'Tsingtao', 2, 2), (301, '米饭', 'Rice', NULL, NULL);
INSERT INTO descriptors_menu_item_slu VALUES (11, '炒菜'), (12, '啤酒类');
INSERT INTO item_main_group VALUES (1, '热菜', 11), (2, '酒水', 12);
INSERT INTO user_workstations VALUES (1, 'POS1'), (2, 'POS2');
INSERT INTO periods VALUES (1, '午市', '10:00:00', '14:00:00'), (2, '晚市', '17:00:00', '22:00:00');
INSERT INTO `tables` VALUES (1, 'A1', 1), (2, 'A2', 1), (3, 'V1', 2);

INSERT INTO history_order_head (order_head_id, check_id, check_number, check_name, table_id, table_name, rvc_center_id,
  customer_num, customer_name, open_employee_id, open_employee_name, close_employee_id, close_employee_name, workstations_id,
  order_start_time, order_end_time, last_order_time, print_count, business_date, menu_item_amount, service_amount,
  discount_amount, return_amount, should_amount, payment_amount, actual_amount) VALUES
  (1, 1, 1001, '午餐', 1, 'A1', 1, 2, '陈先生', 101, '张三', 102, '李四', 1,
   '2026-03-01 11:30:00', '2026-03-01 12:40:00', '2026-03-01 11:50:00', 1, '2026-03-01', 58, 6, 4, 32, 60, 60, 60),
  (2, 1, 1002, '', 3, 'V1', 2, 4, '', 102, '李四', 102, '李四', 1,
   '2026-03-01 18:00:00', '2026-03-01 19:30:00', '2026-03-01 18:10:00', 2, '2026-03-01', 76, 0, 0, 0, 76, 76, 76),
  (2, 2, 1002, '', 3, 'V1', 2, 4, '', 102, '李四', 102, '李四', 2,
   '2026-03-01 18:00:00', '2026-03-01 19:30:00', '2026-03-01 18:20:00', 1, '2026-03-01', 18, 0, 0, 0, 18, 18, 18),
  (3, 1, 1003, '', 2, 'A2', 1, 3, '', 101, '张三', 101, '张三', 2,
   '2026-03-02 12:00:00', '2026-03-02 13:00:00', '2026-03-02 12:10:00', 1, '2026-03-02', 62, 0, 0, 0, 62, 62, 62);

INSERT INTO history_order_detail (order_head_id, check_id, menu_item_id, menu_item_name, unit, quantity, price, actual_price,
  pos_name, order_time, order_employee_id, order_employee_name, is_return_item, return_reason, return_time,
  authorize_employee_id, authorize_employee_name) VALUES
  (1, 1, 101, '宫保鸡丁', '份', 1, 38, 38, 'POS1', '2026-03-01 11:35:00', 101, '张三', b'0', '', NULL, 0, ''),
  (1, 1, 201, '青岛啤酒', '瓶', 2, 10, 20, 'POS1', '2026-03-01 11:35:00', 101, '张三', b'0', '', NULL, 0, ''),
  (1, 1, 102, '鱼香肉丝', '份', 1, 32, 32, 'POS1', '2026-03-01 11:50:00', 101, '张三', b'1', '上菜太慢', '2026-03-01 12:20:00', 102, '李四'),
  (2, 1, 101, '宫保鸡丁', '份', 2, 38, 76, 'POS1', '2026-03-01 18:05:00', 102, '李四', b'0', '', NULL, 0, ''),
  (2, 2, 301, '米饭', '碗', 4, 2, 8, 'POS2', '2026-03-01 18:20:00', 102, '李四', b'0', '', NULL, 0, ''),
  (2, 2, 201, '青岛啤酒', '瓶', 1, 10, 10, 'POS2', '2026-03-01 18:20:00', 102, '李四', b'0', '', NULL, 0, ''),
  (3, 1, 102, '鱼香肉丝', '份', 1, 32, 32, 'POS2', '2026-03-02 12:05:00', 101, '张三', b'0', '', NULL, 0, ''),
  (3, 1, 201, '青岛啤酒', '瓶', 3, 10, 30, 'POS2', '2026-03-02 12:10:00', 101, '张三', b'0', '', NULL, 0, '');

INSERT INTO payment (order_head_id, check_id, rvc_center_id, workstations_id, tender_media_id, total, payment_time,
  employee_id, employee_name, remark) VALUES
  (1, 1, 1, 1, 1, 60, '2026-03-01 12:40:00', 102, '李四', '找零40'),
  (2, 1, 2, 1, 2, 76, '2026-03-01 19:30:00', 102, '李四', ''),
  (2, 2, 2, 2, 1, 18, '2026-03-01 19:31:00', 102, '李四', ''),
  (3, 1, 1, 2, 2, 62, '2026-03-02 13:00:00', 101, '张三', '');

INSERT INTO history_day_end VALUES ('2026-03-01', 0, 154, 6, 2, 4, 6, NULL), ('2026-03-02', 0, 62, 3, 1, 0, 0, 0);
INSERT INTO history_major_group VALUES ('2026-03-01', 1, 114), ('2026-03-01', 2, 30), ('2026-03-02', 1, 32), ('2026-03-02', 2, 30);
INSERT INTO history_payment VALUES ('2026-03-01', 1, 78), ('2026-03-01', 2, 76), ('2026-03-02', 2, 62);
INSERT INTO history_time_clock VALUES (101, '2026-03-01 09:58:00'), (101, '2026-03-01 22:05:00'), (102, '2026-03-02 10:10:00');

INSERT INTO categories (id, domain_id, name, sort_order) VALUES (1, 1, 'New South Wales', 1);
INSERT INTO categories (id, domain_id, name, sort_order) VALUES (2, 1, 'Queensland', 2);
INSERT INTO categories (id, domain_id, name, sort_order) VALUES (3, 1, 'Victoria', 3);
INSERT INTO categories (id, domain_id, name, sort_order) VALUES (4, 2, 'California', 4);
INSERT INTO categories (id, domain_id, name, sort_order) VALUES (5, 2, 'New York', 5);
INSERT INTO categories (id, domain_id, name, sort_order) VALUES (6, 2, 'Texas', 6);

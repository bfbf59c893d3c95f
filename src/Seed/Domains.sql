INSERT INTO domains (id, name) VALUES (1, 'Australia');
INSERT INTO domains (id, name) VALUES (2, 'United States');

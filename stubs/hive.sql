-- Stand-in for the Hadoop Hive server's tables artist and album, which HadoopDataAccessLayer reads.
CREATE TABLE artist (artistid INTEGER PRIMARY KEY, name VARCHAR(100));
CREATE TABLE album (albumid INTEGER PRIMARY KEY, title VARCHAR(100), artistid INTEGER);

INSERT INTO artist VALUES (1, 'Miles Davis');
INSERT INTO artist VALUES (2, 'Nina Simone');
INSERT INTO artist VALUES (3, 'John Coltrane');
INSERT INTO artist VALUES (4, 'Chet Baker');

INSERT INTO album VALUES (1, 'Kind of Blue', 1);
INSERT INTO album VALUES (2, 'Sketches of Spain', 1);
INSERT INTO album VALUES (3, 'Pastel Blues', 2);
INSERT INTO album VALUES (4, 'Blue Train', 3);
INSERT INTO album VALUES (5, 'A Love Supreme', 3);

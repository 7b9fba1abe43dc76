CREATE TABLE Basic (
	number INTEGER PRIMARY KEY AUTOINCREMENT,
	name VARCHAR(255),
	tag INTEGER
);

CREATE TABLE Content (
	sub_number INTEGER PRIMARY KEY AUTOINCREMENT,
	content_name VARCHAR(100),
	content_index VARCHAR(255),
	content_memo TEXT,
	basic_number INTEGER
);

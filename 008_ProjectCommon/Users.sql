-- The Users table that fUserInfo shows and saves (dsMSSQL.Users); for SQL Server and PostgreSQL.
-- password holds Pub.MakePasswordEnc of the password.
CREATE TABLE Users (
    id       varchar(20)  NOT NULL PRIMARY KEY,
    password varchar(100) NOT NULL,
    name     varchar(50),
    dept     varchar(50),
    grade    varchar(50),
    email    varchar(100),
    tel      varchar(50),
    level    varchar(20),
    indate   varchar(20),
    outdate  varchar(20),
    memo     varchar(500)
);

-- users_db: the clients and their access log, read by UserAdminForm
CREATE TABLE IF NOT EXISTS Clients (
    ClientID    INT AUTO_INCREMENT PRIMARY KEY,
    ClientName  VARCHAR(100) NOT NULL,
    ClientLogin VARCHAR(50)  NOT NULL UNIQUE
);

CREATE TABLE IF NOT EXISTS ClientAccessLog (
    AccessID    INT AUTO_INCREMENT PRIMARY KEY,
    ClientID    INT NOT NULL,
    AccessTime  DATETIME NOT NULL,
    RemoteHost  VARCHAR(100),
    FOREIGN KEY (ClientID) REFERENCES Clients (ClientID)
);

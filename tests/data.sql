-- alice and bob log in with the password "secret"; users 10 to 12 are people alice invited.
INSERT INTO Users (UserID, UserName, UserPwd) VALUES (1, 'alice', '5EBE2294ECD0E0F08EAB7690D2A6EE69'), (2, 'bob', '5EBE2294ECD0E0F08EAB7690D2A6EE69');
INSERT INTO Redindulgence (UserID, Email, Url) VALUES (1, 'a@x.com', 'http://127.0.0.1/hb?1'), (2, 'b@x.com', 'http://127.0.0.1/hb?2');
INSERT INTO ShopsiteClass (Id, Name) VALUES (1, 'books'), (2, 'empty');
INSERT INTO Shopsite (id, Sname, name, cid) VALUES (1, 'Shop One', 'one', 1), (2, 'Shop Two', 'two', 1), (3, 'Shop Three', 'three', 1);
INSERT INTO InviteRecord (id, UserID, RecommUserId, isValid) VALUES (1, 1, 10, 1), (2, 1, 11, 0), (3, 1, 12, 0), (4, 2, 11, 0);
INSERT INTO Orders (UserID) VALUES (11);
